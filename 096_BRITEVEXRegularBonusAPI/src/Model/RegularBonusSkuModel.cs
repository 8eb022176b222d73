/*
 * Pairs a SKU identifier with its amount data; RegularBonusModel keeps an array of these as its
 * SKU units.
 */
using SF.Common.Model;

namespace BRITEVEX.RegularBonus.API.Model
{
    public class RegularBonusSkuModel
    {
        public readonly SkuId SkuId;
        public readonly RegularBonusSkuDataModel SkuData;

        public RegularBonusSkuModel(SkuId skuId, RegularBonusSkuDataModel skuData)
        {
            SkuId = skuId;
            SkuData = skuData;
        }
    }
}
