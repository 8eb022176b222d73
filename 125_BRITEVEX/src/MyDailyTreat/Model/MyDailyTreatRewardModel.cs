/*
 * Immutable holder for a reward sku id; Empty uses (SkuId)~0, the same value the reward validator
 * rejects.
 */
using SF.Common.Model;

namespace BRITEVEX.MyDailyTreat.Model
{
    public class MyDailyTreatRewardModel
    {
        public readonly SkuId SkuId;

        public static readonly MyDailyTreatRewardModel Empty = new MyDailyTreatRewardModel((SkuId) ~0);

        public MyDailyTreatRewardModel(SkuId skuId)
        {
            SkuId = skuId;
        }
    }
}
