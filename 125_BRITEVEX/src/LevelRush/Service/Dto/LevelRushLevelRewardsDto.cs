/*
 * One level's rewards; the model builder keys them by level and then by SKU.
 */
namespace BRITEVEX.LevelRush.Service.Dto
{
    public class LevelRushLevelRewardsDto
    {
        public int level;
        public LevelRushRewardsDto[] rewards;
    }
}
