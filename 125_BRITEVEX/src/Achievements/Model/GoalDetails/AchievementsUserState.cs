/*
 * Parsed user-state JSON, holding progress so far and the counted events.
 */
using SF.Common.Dto;

namespace BRITEVEX.Achievements.Model.GoalDetails
{
    public class AchievementsUserState : IDto
    {
        public double progress;
        public int eventsCount;
    }    
}
