// Stand-in: mini-game 400's own classes are not in the tree; the plain one of its kind.
using BRITEVEX.Machines.MiniGames.Common;

namespace BRITEVEX.Machines.Games.Game400.Bonus
{
    public class FuHaiBonusGame : MiniGameScenarioSwitcher
    {
        protected override void InitScenarios()
        {
        }
    }
}
