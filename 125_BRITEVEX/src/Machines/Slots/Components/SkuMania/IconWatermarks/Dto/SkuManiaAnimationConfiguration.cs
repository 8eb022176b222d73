/*
 * Holds the two bounce settings the scale animation chooses between: one for spins without a
 * reward, one for spins with a reward.
 */
using SF.Common.Dto;

namespace BRITEVEX.Machines.Slots.Components.SkuMania.IconWatermarks.Dto
{
	public class SkuManiaAnimationConfiguration : IDto
	{
		public SkuManiaWatermarksAnimationConfiguration DefaultScaleConfig;

		public SkuManiaWatermarksAnimationConfiguration RewardScaleConfig;
	}
}
