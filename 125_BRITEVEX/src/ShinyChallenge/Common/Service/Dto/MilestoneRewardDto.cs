/*
 * Milestone reward entry; the rewards builder skips entries whose skuData is null.
 */
namespace BRITEVEX.ShinyChallenge.Common.Service.Dto
{
    internal class MilestoneRewardDto
    {
        public int skuId;
        public MilestoneRewardsSkuDataDto skuData;
    }
}
