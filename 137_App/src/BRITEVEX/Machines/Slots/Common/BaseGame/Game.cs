// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Common.BaseGame.Game is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Common.BaseGame
{
    public partial class Game
    {
    }
}
