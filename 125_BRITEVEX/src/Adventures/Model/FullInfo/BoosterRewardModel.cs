/*
 * Holds a timed booster reward, whose duration in seconds is shown as text through
 * TimeDurationFormatter.
 */
using SF.Common.Time;
using BRITEVEX.Adventures.API.Dto;

namespace BRITEVEX.Adventures.Model.FullInfo
{
	public class BoosterRewardModel : RewardModel
	{
		public readonly long Duration;

		public BoosterRewardModel(AdventuresRewardSkuIdType skuId, long duration)
			: base(skuId)
		{
			Duration = duration;
		}

		public string GetDurationString()
		{
			return TimeDurationFormatter.FormatDurationFromSeconds(Duration);
		}
	}
}
