/*
 * Same per-phase action contract as BonusActionBuilderBase (start, restore, item click, response,
 * finish), but each method also receives an IChannelControllable animation player. It does not
 * derive from that class, so an implementation of one cannot be used where the other is expected.
 */
using Monosyne.Actions.Interval;
using BRITEVEX.AnimationPlayer.Contracts;

namespace BRITEVEX.Machines.MiniGames.Common.DataDrivenMiniGame.Builders 
{
	public abstract class BonusActionBuilderBaseWithAnimationPlayer
	{
		public abstract AbstractIntervalAction BuildStartAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto, IChannelControllable animationPlayer);

		public abstract AbstractIntervalAction BuildRestoreAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto, IChannelControllable animationPlayer);

		public abstract AbstractIntervalAction BuildItemClickAnimation(BonusViewBase bonusView, int selectedIndex, BonusDtoBase bonusDtoBase, IChannelControllable animationPlayer);

		public abstract AbstractIntervalAction BuildResponseAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto, IChannelControllable animationPlayer);

		public abstract AbstractIntervalAction BuildFinishAnimation(BonusViewBase bonusView, BonusDtoBase bonusGameDto, IChannelControllable animationPlayer);
	}
}
