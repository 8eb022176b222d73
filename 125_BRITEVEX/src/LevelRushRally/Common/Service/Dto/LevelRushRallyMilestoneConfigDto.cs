/*
 * Describes one configured milestone by its index, bundle id and rewards.
 */
namespace BRITEVEX.LevelRushRally.Common.Service.Dto
{
    public class LevelRushRallyMilestoneConfigDto
    {
        public int index;
        public int bundleId;
        public LevelRushRallyRewardDataDto[] rewards;
    }
}
