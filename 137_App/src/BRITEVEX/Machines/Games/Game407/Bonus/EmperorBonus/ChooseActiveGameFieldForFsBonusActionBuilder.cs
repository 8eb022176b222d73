// Stand-in: machine 407's own bonus animations are not in the tree; the plain ones (nothing played).
using Monosyne.Actions.Interval;
using BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame;

namespace BRITEVEX.Machines.Games.Game407.Bonus.EmperorBonus
{
    /// <summary>
    /// Every build method in this builder returns a new zero-duration EmptyIntervalAction. As a
    /// result, the start, restore, item-click, response and finish steps of this bonus play nothing
    /// and complete at once.
    /// </summary>
    public class ChooseActiveGameFieldForFsBonusActionBuilder : BonusActionBuilderBase
    {
        public override AbstractIntervalAction BuildStartAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);

        public override AbstractIntervalAction BuildRestoreAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);

        /// <summary>
        /// The selectedIndex and the DTO are ignored, so each item click produces the same empty
        /// action. A new instance is created per call, so no action object is shared between
        /// clicks.
        /// </summary>
        public override AbstractIntervalAction BuildItemClickAnimation(BonusViewBase bonusView, int selectedIndex, BonusDtoBase bonusDtoBase) => new EmptyIntervalAction(0);

        public override AbstractIntervalAction BuildResponseAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);

        public override AbstractIntervalAction BuildFinishAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto) => new EmptyIntervalAction(0);
    }
}
