/*
 * Holds a coins reward with its amount and display label; its sku is fixed to Coins.
 */
using BRITEVEX.Adventures.API.Dto;

namespace BRITEVEX.Adventures.Model.FullInfo
{
	public class CoinsRewardModel : RewardModel
	{
		public readonly double CoinsAmount;
		public readonly string CoinsLabel;

		public CoinsRewardModel(double coinsAmount, string coinsLabel) : base(AdventuresRewardSkuIdType.Coins)
		{
			CoinsLabel = coinsLabel;
			CoinsAmount = coinsAmount;
		}
	}
}
