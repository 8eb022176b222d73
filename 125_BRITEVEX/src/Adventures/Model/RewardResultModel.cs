/*
 * Pairs one server result string with its reward sku, as returned when a step is proceeded.
 */
using BRITEVEX.Adventures.API.Dto;
using BRITEVEX.Adventures.Model.FullInfo;

namespace BRITEVEX.Adventures.Model
{
	public class RewardResultModel : RewardModel
	{
		public readonly string Result;
		public RewardResultModel(AdventuresRewardSkuIdType skuId, string result) : base(skuId)
		{
			Result = result;
		}
	}
}
