// Stand-in: mini-game 395's own classes are not in the tree; the plain one of its kind.
using BRITEVEX.Machines.MiniGames.Common;

namespace BRITEVEX.Machines.Games.Game395.Bonus
{
    public class CrazyTrainBonusScenario : MiniGameScenarioSwitcher
    {
        protected override void InitScenarios()
        {
        }
    }
}
