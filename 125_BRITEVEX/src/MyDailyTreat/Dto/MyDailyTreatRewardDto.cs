/*
 * Plain reward data holding one sku id; MyDailyTreatRewardDtoValidator rejects the value
 * (SkuId)~0.
 */
using SF.Common.Model;

namespace BRITEVEX.MyDailyTreat.Dto
{
    public class MyDailyTreatRewardDto
    {
        public SkuId skuId;
    }
}
