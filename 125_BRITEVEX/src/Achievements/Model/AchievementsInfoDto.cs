/*
 * Server record for one achievement, holding its id and goal entries.
 */
using SF.Common.Dto;
using SF.Common.Validation;
using BRITEVEX.Achievements.Model.GoalDetails;

namespace BRITEVEX.Achievements.Model
{
    public class AchievementsInfoDto : IDto
    {
        public string achievementId;
        public AchievementsGoalDetailsDto[] goalInfoList;
    }
}
