/*
 * Data for a BoardCompleteMultiplier SKU: an amount and a multiplier, both doubles.
 */
using BRITEVEX.BoardGame.API.Model.Reward;

namespace BRITEVEX.BoardGame.Model.Dto.Rewards.SkuData
{
	public class BoardCompleteMultiplierSkuDataDto : BoardRewardSkuDataBase {
		public double amount;
		public double multiplier;
	}
}
