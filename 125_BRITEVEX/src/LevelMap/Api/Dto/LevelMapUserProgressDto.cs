/*
 * Holds the next reward type, next milestone level and bar progress for the progress model.
 */
namespace BRITEVEX.LevelMap.Api.Dto
{
    public class LevelMapUserProgressDto
    {
        public string nextRewardType;
        public int nextMilestoneLevel;
        public float barProgress;
    }
}
