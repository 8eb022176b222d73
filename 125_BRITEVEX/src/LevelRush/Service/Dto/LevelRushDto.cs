/*
 * Server description of one Level Rush challenge: its level range, the seconds left and the
 * rewards per level.
 */
namespace BRITEVEX.LevelRush.Service.Dto
{
    public class LevelRushDto
    {
        public string id;
        
        public int startLevel;
        public int finishLevel;
        public double timeLeftSec;

        public LevelRushLevelRewardsDto[] levelRewards;
    }
}
