/*
 * Declares four boolean checks, one each for an info DTO, a user goal, a user state and a progress
 * message DTO. The info and progress message types are the ones IAchievementsBuilder.Build takes.
 */
using BRITEVEX.Achievements.Model;
using BRITEVEX.Achievements.Model.GoalDetails;
using BRITEVEX.Achievements.Model.GoalDetails.RuleEngine;

namespace BRITEVEX.Achievements.Validator
{
    public interface IAchievementsValidator
    {
        bool ValidateAchievement(AchievementsInfoDto infoDto);
        bool ValidateUserGoal(AchievementsUserGoal goalDto);
        bool ValidateUserState(AchievementsUserState stateDto);
        bool Validate(AchievementsProgressMessageDto dto);
    }
}
