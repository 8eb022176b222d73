/*
 * Reward DTO hierarchy: the base holds skuId, and each subclass adds currency sku data, a jackpot
 * result or a mini game result; the attribute sends base-typed reads through
 * PickGameRewardsConverter.
 */
using BRITEVEX.PickGame.Model.Dto.Rewards.RewardResult;
using BRITEVEX.PickGame.Model.Dto.Rewards.SkuData;
using Newtonsoft.Json;
using BRITEVEX.PickGame.Model.Dto.Converter;

namespace BRITEVEX.PickGame.Model.Dto.Rewards
{
	[JsonConverter(typeof(PickGameRewardsConverter))]
	public class PickGameBaseRewardDto
	{
		/// <summary>
		/// The converter always assigns skuId, so this default stays only when an object is built
		/// some other way.
		/// </summary>
		public string skuId = "0";
	}

	public class PickGameCurrencyRewardDto : PickGameBaseRewardDto
	{
		public CurrencySkuDataDto skuData;
	}

	public class PickGameJackpotRewardDto : PickGameBaseRewardDto
	{
		public PickGameJackpotRewardResultDto rewardResult;
	}

	public class PickGameMiniGameRewardDto : PickGameBaseRewardDto
	{
		public MiniGameRewardResultDto rewardResult;
	}
}
