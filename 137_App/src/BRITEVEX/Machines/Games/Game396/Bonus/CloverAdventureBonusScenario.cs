// Stand-in: mini-game 396's own classes are not in the tree; the plain one of its kind.
using BRITEVEX.Machines.MiniGames.Common;

namespace BRITEVEX.Machines.Games.Game396.Bonus
{
    public class CloverAdventureBonusScenario : MiniGameScenarioSwitcher
    {
        protected override void InitScenarios()
        {
        }
    }
}
