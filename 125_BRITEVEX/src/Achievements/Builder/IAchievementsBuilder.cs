/*
 * Declares two overloads of Build: one turns an array of info DTOs into info models, and one turns
 * a progress message DTO into its model.
 */
using BRITEVEX.Achievements.API.Model;
using BRITEVEX.Achievements.Model;
using BRITEVEX.Achievements.Model.GoalDetails.RuleEngine;



namespace BRITEVEX.Achievements.Builder
{
    public interface IAchievementsBuilder
    {
        AchievementsInfoModel[] Build(AchievementsInfoDto[] infoDtos);
        AchievementsProgressMessageModel Build(AchievementsProgressMessageDto dto);
    }
}
