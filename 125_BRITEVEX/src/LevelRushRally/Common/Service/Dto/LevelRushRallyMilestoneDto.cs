/*
 * Holds the active milestone: its index, start and finish levels, seconds left, a state string and
 * an XP booster, which may be null.
 */
namespace BRITEVEX.LevelRushRally.Common.Service.Dto
{
    public class LevelRushRallyMilestoneDto
    {
        public int index;
        public int finishLevel;
        public int startLevel;
        public int timeLeftSec;
        public string state;
        public LevelRushRallyXpBoosterDto xpBooster;
    }
}
