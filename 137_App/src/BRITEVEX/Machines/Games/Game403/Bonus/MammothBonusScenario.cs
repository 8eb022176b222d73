// Stand-in: mini-game 403's own classes are not in the tree; the plain one of its kind.
using BRITEVEX.Machines.MiniGames.Common;

namespace BRITEVEX.Machines.Games.Game403.Bonus
{
    public class MammothBonusScenario : MiniGameScenarioSwitcher
    {
        protected override void InitScenarios()
        {
        }
    }
}
