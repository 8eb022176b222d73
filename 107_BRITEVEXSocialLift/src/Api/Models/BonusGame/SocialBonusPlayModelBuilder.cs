/*
 * Turns a bonus play response into a SocialBonusPlayModel. When the response, its type or its data
 * is missing, it logs an error and answers the shared Empty model.
 */
using BRITEVEX.SocialLift.Api.Dtos.Response.BonusGame;
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.BonusGame
{
    public class SocialBonusPlayModelBuilder
    {
        private Logger Logger => LogManager.Default.GetLogger(nameof(SocialBonusPlayModelBuilder));
        
        public SocialBonusPlayModel Build(SocialBonusPlayDto dto)
        {
            if (dto == null)
            {
                Logger.Log(LogLevel.Error, "Social Bonus game dto is invalid");
                return SocialBonusPlayModel.Empty;
            }
            if (string.IsNullOrEmpty(dto.type))
            {
                Logger.Log(LogLevel.Error, "Social Bonus game type is invalid");
                return SocialBonusPlayModel.Empty;
            }
            // dto.data is converted to a string to test for content; null data counts as empty.
            if (string.IsNullOrEmpty(dto.data?.ToString()))
            {
                Logger.Log(LogLevel.Error, "Social Bonus game data is invalid");
                return SocialBonusPlayModel.Empty;
            }
            

            // Data is handed on as the object the response held. Only its string form was tested,
            // so an object whose ToString yields an empty string is rejected and any other content
            // passes.
            return new SocialBonusPlayModel(dto.type, dto.data);
        }
    }
}
