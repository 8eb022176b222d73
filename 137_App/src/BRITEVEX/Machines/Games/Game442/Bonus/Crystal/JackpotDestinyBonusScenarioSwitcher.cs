// Stand-in: mini-game 442's own classes are not in the tree; the plain one of its kind.
using BRITEVEX.Machines.MiniGames.Common;

namespace BRITEVEX.Machines.Games.Game442.Bonus.Crystal
{
    public class JackpotDestinyBonusScenarioSwitcher : MiniGameScenarioSwitcher
    {
        protected override void InitScenarios()
        {
        }
    }
}
