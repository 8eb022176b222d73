// Stand-in written from the program's callers: BRITEVEX.Machines.MiniGames.Common.FMineGame.SceneFactory is used here but not held by this program.

namespace BRITEVEX.Machines.MiniGames.Common.FMineGame
{
    public partial class SceneFactory
    {
        public static T CreateAndInitialize<T>(string arg0) => default;
    }
}
