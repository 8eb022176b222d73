/*
 * Holds the achieved milestone level; a null instance maps to the Empty model.
 */
namespace BRITEVEX.LevelMap.Api.Dto
{
    public class LevelMapMilestoneAchievedDto
    {
        public int milestoneLevel;
    }
}
