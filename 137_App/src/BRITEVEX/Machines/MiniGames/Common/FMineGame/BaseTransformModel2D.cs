// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Common.FMineGame.BaseTransformModel2D is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Common.FMineGame
{
    public partial class BaseTransformModel2D
    {
    }
}
