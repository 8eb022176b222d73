/*
 * Abstract contract for building the interval actions a data-driven bonus view plays at each
 * phase: start, restore, a click on the item at a given index, the server response, and finish,
 * each built from the view and the bonus DTO.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame 
{
    public abstract class BonusActionBuilderBase
    {
		public abstract AbstractIntervalAction BuildStartAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto);

		public abstract AbstractIntervalAction BuildRestoreAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto);

		public abstract AbstractIntervalAction BuildItemClickAnimation(BonusViewBase bonusView, int selectedIndex, BonusDtoBase bonusDtoBase);

		public abstract AbstractIntervalAction BuildResponseAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto);

		public abstract AbstractIntervalAction BuildFinishAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto);
	}
}
