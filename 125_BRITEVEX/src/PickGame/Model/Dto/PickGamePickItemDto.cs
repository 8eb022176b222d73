/*
 * Result of one pick; PickGameRewardsConverter builds the rewardInfoList elements, and the builder
 * maps them by skuId.
 */
using BRITEVEX.PickGame.Model.Dto.Rewards;

namespace BRITEVEX.PickGame.Model.Dto {
	public class PickGamePickItemDto
	{
		public PickGameItemInfoDto item;
		public int extraPicksAmount;
		public bool extraPickUsed;
		public string outcome;
		public PickGameBaseRewardDto[] rewardInfoList;
	}
}
