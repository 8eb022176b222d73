/*
 * Booster rule state: progress so far and the number of events counted.
 */
using SF.Common.Dto;

namespace BRITEVEX.MissionsBoosters.Dto.GoalDetails
{
    public class MissionsBoostersStateDto : IDto
    {
        public double progress;
        public int eventsCount;
    }
}
