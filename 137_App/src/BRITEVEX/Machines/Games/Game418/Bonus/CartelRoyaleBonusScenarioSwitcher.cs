// Stand-in: mini-game 418's own classes are not in the tree; the plain one of its kind.
using BRITEVEX.Machines.MiniGames.Common;

namespace BRITEVEX.Machines.Games.Game418.Bonus
{
    public class CartelRoyaleBonusScenarioSwitcher : MiniGameScenarioSwitcher
    {
        protected override void InitScenarios()
        {
        }
    }
}
