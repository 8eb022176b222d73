/*
 * A single reward: a SKU id, its bonus data and named multipliers, which the extension methods sum
 * and look up.
 */
using SF.Common.Model;
using BRITEVEX.UserBonuses.API.Model.Dto;

namespace BRITEVEX.Auctions.Api.Model
{
    public class AuctionsRewardModel
    {
        public readonly SkuId SkuId;
        public readonly UserBonusSkuDataDto SkuData;
        public readonly AuctionsRewardMultiplierModel[] Multipliers;

        public AuctionsRewardModel(SkuId skuId, UserBonusSkuDataDto skuData, AuctionsRewardMultiplierModel[] multipliers)
        {
            SkuId = skuId;
            SkuData = skuData;
            Multipliers = multipliers;
        }
    }
}
