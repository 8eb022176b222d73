/*
 * SKU details of a milestone reward; the long amount becomes a double in the reward model.
 */
namespace BRITEVEX.ShinyChallenge.Common.Service.Dto
{
    internal class MilestoneRewardsSkuDataDto
    {
        public long amount;
        public int packageId;
    }
}
