/*
 * Groups the stamp item views, the coin view, the filled stamp count and the per-stamp types into
 * one read-only set of values for the reward stamp display.
 */
using BRITEVEX.StampCards.Api;

namespace BRITEVEX.StampCards.View.Reward
{
	public class StampRewardStampsParameters
	{
		public readonly IStampRewardStampItemView[] Stamps;
		public readonly IStampRewardCoinView Coin;
		public readonly int FilledStamps;
		public readonly StampType[] StampTypes;

		public StampRewardStampsParameters(IStampRewardStampItemView[] stamps, IStampRewardCoinView coin, int filledStamp, StampType[] stampTypes)
		{
			Stamps = stamps;
			Coin = coin;
			FilledStamps = filledStamp;
			StampTypes = stampTypes;
		}
	}
}
