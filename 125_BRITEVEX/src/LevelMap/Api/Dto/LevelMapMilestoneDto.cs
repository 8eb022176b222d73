/*
 * Holds the milestone fields, which the milestone builder copies as they are after validation.
 */
namespace BRITEVEX.LevelMap.Api.Dto
{
    public class LevelMapMilestoneDto
    {
        public int level;
        public string status;
        public string rewardId;
        public string rewardType;
    }
}
