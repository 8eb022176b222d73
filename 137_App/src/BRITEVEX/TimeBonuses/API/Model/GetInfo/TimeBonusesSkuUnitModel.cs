// Written from the program's callers: goods a time bonus gives (BRITEVEX.TimeBonuses.API.Model.GetInfo): which (SKU)
// and how many.
using BRITEVEX.UserBonuses.API.Model.Dto;
using SF.Common.Model;

namespace BRITEVEX.TimeBonuses.API.Model.GetInfo
{
    public class TimeBonusesSkuUnitModel
    {
        public TimeBonusesSkuUnitModel(SkuId skuId, UserBonusSkuDataDto skuData)
        {
            SkuId = skuId;
            SkuData = skuData;
        }

        public SkuId SkuId { get; }
        public UserBonusSkuDataDto SkuData { get; }
        public double Amount => SkuData?.amount ?? 0;
    }
}
