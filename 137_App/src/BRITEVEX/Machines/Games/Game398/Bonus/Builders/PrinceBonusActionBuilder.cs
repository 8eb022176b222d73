// Stand-in: machine 398's own bonus animations are not in the tree; the plain ones (nothing played).
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game398.Bonus.Builders
{
    /// <summary>
    /// Answers every stage of the bonus round (start, restore, item click, server response, finish)
    /// with a zero-length empty action, so each stage's animation ends at once and the round goes
    /// on with nothing played on the view.
    /// </summary>
    public class PrinceBonusActionBuilder : BonusActionBuilderBase
    {
        private readonly PrinceBonusScenario _scenario;

        /// <summary>
        /// Takes the scenario it is built for and keeps the reference exactly as given for the
        /// builder's lifetime.
        /// </summary>
        public PrinceBonusActionBuilder(PrinceBonusScenario scenario)
        {
            _scenario = scenario;
        }

        /// <summary>
        /// An EmptyIntervalAction of duration 0 finishes on its first tick, and so does each of the
        /// builds below.
        /// </summary>
        public override AbstractIntervalAction BuildStartAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);

        public override AbstractIntervalAction BuildRestoreAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);

        /// <summary>
        /// The selectedIndex is not read: any clicked item gets the same empty action.
        /// </summary>
        public override AbstractIntervalAction BuildItemClickAnimation(BonusViewBase bonusView, int selectedIndex, BonusDtoBase bonusDtoBase) => new EmptyIntervalAction(0);

        public override AbstractIntervalAction BuildResponseAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);

        public override AbstractIntervalAction BuildFinishAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);
    }
}
