/*
 * Holds one reward entry: its type string, its amount and the raw bundle SKU unit, whose Data the
 * reward applier inspects for pachinko board details.
 */
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.Trophies.Reward
{
    public class TrophiesRewardSku
    {
        public readonly string RewardType;
        public readonly double RewardAmount;
        public readonly BundleSkuUnitModel RawData;

        public TrophiesRewardSku(string rewardType, double rewardAmount, BundleSkuUnitModel rawData)
        {
            RawData = rawData;
            RewardType = rewardType;
            RewardAmount = rewardAmount;
        }
    }
}
