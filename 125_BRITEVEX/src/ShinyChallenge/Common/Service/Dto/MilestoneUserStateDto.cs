/*
 * Milestone progress payload returned by the milestone service; a null milestones array makes the
 * user-state builder return null.
 */
namespace BRITEVEX.ShinyChallenge.Common.Service.Dto
{
    internal class MilestoneUserStateDto
    {
        public int currentPoints;

        public int maxPoints;

        public long expiry;
        public long ttl;

        public int assetId;

        public MilestoneDto[] milestones;
        public MilestoneRewardDto[] overflowRewards;
    }
}
