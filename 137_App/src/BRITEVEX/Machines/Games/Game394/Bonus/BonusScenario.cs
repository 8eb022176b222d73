// Stand-in: mini-game 394's own classes are not in the tree; the plain one of its kind.
using BRITEVEX.Machines.MiniGames.Common;

namespace BRITEVEX.Machines.Games.Game394.Bonus
{
    public class BonusScenario : MiniGameScenarioSwitcher
    {
        protected override void InitScenarios()
        {
        }
    }
}
