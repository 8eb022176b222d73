/*
 * One goal entry, holding status, raw goal and user-state JSON, plus values used once achieved.
 */
using SF.Common.Dto;

namespace BRITEVEX.Achievements.Model.GoalDetails
{
    public class AchievementsGoalDetailsDto : IDto
    {
        public string guid;
        public string userState;
        public string goal;
        public string status;
        public double currentValue;
        public double target;
    }
}
