// Stand-in: mini-game 501's own classes are not in the tree; the plain one of its kind.
using BRITEVEX.Machines.MiniGames.Common;

namespace BRITEVEX.Machines.Games.Game501.Bonus
{
    public class FangsAndRosesBonusScenarioSwitcher : MiniGameScenarioSwitcher
    {
        protected override void InitScenarios()
        {
        }
    }
}
