/*
 * Holds one milestone reward. The int sku id is widened to long before the explicit conversion to
 * SkuId, and the DTO's long amount converts implicitly to the double parameter.
 */
using SF.Common.Model;

namespace BRITEVEX.ShinyChallenge.Common.Model
{
    public class ShinyChallengeMilestoneRewardModel
    {
        public readonly SkuId SkuId;
        public readonly int PackageId;

        public readonly double Amount;

        public ShinyChallengeMilestoneRewardModel(int skuId, int packageId, double amount) {
            SkuId = (SkuId) ((long) skuId);
            PackageId = packageId;
            Amount = amount;
        }
    }
}
