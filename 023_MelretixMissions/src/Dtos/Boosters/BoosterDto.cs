/*
 * Booster data whose startTs and endTs DtoMapper reads as Unix epoch milliseconds and whose timeTo
 * fields it reads as millisecond spans.
 */
namespace Melretix.Missions.Dtos.Boosters
{
    public class BoosterDto
    {
        public string id;
        public string boosterStatus;
        public long startTs;
        public long endTs;
        public long timeToStartMillis;
        public long timeToEndMillis;
        public string type;
        public BoosterConfigurationDto boosterConfigurationInfo;
    }
}
