/*
 * Raw map state; stepsCount sets how many step models the map builder creates, one per step.
 */
namespace BRITEVEX.LevelMap.Api.Dto
{
    public class LevelMapDto
    {
        public int progress;
        public int prevShownLevel;
        public int stepsCount;
        public bool restored;
        public LevelMapMilestoneDto[] milestones;
    }
}
