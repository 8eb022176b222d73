/*
 * Booster settings: duration is nullable milliseconds, mapped to an optional TimeSpan.
 */
namespace Melretix.Missions.Dtos.Boosters
{
    public class BoosterConfigurationDto
    {
        public float progressMultiplier;
        public long? duration;
    }
}
