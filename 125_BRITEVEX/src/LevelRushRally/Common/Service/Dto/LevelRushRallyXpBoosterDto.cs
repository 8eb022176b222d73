/*
 * Holds an XP booster's multiplier and its duration in minutes.
 */
namespace BRITEVEX.LevelRushRally.Common.Service.Dto
{
    public class LevelRushRallyXpBoosterDto
    {
        public int multiplier;
        public int durationInMinutes;
    }
}
