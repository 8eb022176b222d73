/*
 * Milestone entry with required points, its rewards, and an integer asset id that the models carry
 * as a string.
 */
namespace BRITEVEX.ShinyChallenge.Common.Service.Dto
{
    internal class MilestoneDto
    {
        public int points;

        public MilestoneRewardDto[] rewards;

        public int assetId;
    }
}
