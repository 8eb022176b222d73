/*
 * One bounce variant: whether to lock the bottom panel, the bounce-in and bounce-out durations,
 * the peak scale in percent, and whether to highlight.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks.Dto
{
	public class SkuManiaWatermarksAnimationConfiguration : IDto
	{
		public bool LockBottomPanel;

		public int BounceInDuration;

		public int BounceOutDuration;

		public int BounceScalePercentage;

		public bool Highlight;
	}
}
