/*
 * Data shapes for the milestone user-state response. It carries the user's points, maximum,
 * expiry, ttl, asset id and the list of milestones. Each milestone holds points, an asset id and
 * rewards. Each reward nests sku data with further rewards, whose innermost sku data gives a
 * package id.
 */
namespace BRITEVEX.SlotoCardsV2.StarterKit.Service.Dto
{
    internal class MilestoneUserStateDto
    {
        public string milestoneId;
        public int currentPoints;
        public int maxPoints;
        public long expiry;
        public long ttl;
        /// <summary>
        /// Typed int here, whereas MilestonePointsUpdateMessage carries assetId as a string.
        /// </summary>
        public int assetId;
        public MilestoneDto[] milestones;
    }

    internal class MilestoneDto
    {
        public int points;
        public MilestoneRewardDto[] rewards;
        public int assetId;
    }

    /// <summary>
    /// The reward nesting runs reward, sku data, reward, sku data, down to the package id.
    /// </summary>
    internal class MilestoneRewardDto
    {
        public int skuId;
        public MilestoneRewardsSkuDataDto skuData;
    }

    internal class MilestoneRewardsSkuDataDto
    {
        public MilestoneRewardSkuDataRewardDto[] rewards;
    }

    internal class MilestoneRewardSkuDataRewardDto
    {
        public int skuId;
        public MilestoneRewardSkuDataRewardSkuDataDto skuData;
    }

    internal class MilestoneRewardSkuDataRewardSkuDataDto
    {
        public int packageId;
    }
}
