/*
 * Adds a reward list to the base milestone fields; each reward is validated before conversion.
 */
namespace BRITEVEX.LevelMap.Api.Dto
{
    public class LevelMapMilestoneWithRewardDto : LevelMapMilestoneDto
    {
        public LevelMapRewardDto[] rewards;
    }
}
