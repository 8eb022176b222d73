// Stand-in: mini-game 392's own classes are not in the tree; the plain one of its kind.
using BRITEVEX.Machines.MiniGames.Common;

namespace BRITEVEX.Machines.Games.Game392.Bonus
{
    public class Civiltreasures2BonusScenario : MiniGameScenarioSwitcher
    {
        protected override void InitScenarios()
        {
        }
    }
}
