/*
 * Converts a selected-item request into a SocialBonusUserChoiceModel. When the request or its
 * bonus type is missing, it logs an error and answers the shared Empty model.
 */
using BRITEVEX.SocialLift.Api.Dtos.Request;
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.BonusGame
{
    public class SocialBonusUserChoiceModelBuilder
    {
        private Logger Logger => LogManager.Default.GetLogger(nameof(SocialBonusUserChoiceModelBuilder));
        
        public SocialBonusUserChoiceModel Build(SocialLiftUserSelectedItemDto dto)
        {
            if (dto == null)
            {
                Logger.Log(LogLevel.Error, "Social Bonus game dto is invalid");
                return SocialBonusUserChoiceModel.Empty;
            }
            if (string.IsNullOrEmpty(dto.bonusType))
            {
                Logger.Log(LogLevel.Error, "Social Bonus game type is invalid");
                return SocialBonusUserChoiceModel.Empty;
            }

            // itemId is passed on without any range check, so 0 or a negative id still yields an
            // ordinary, non-empty model.
            return new SocialBonusUserChoiceModel(dto.bonusType, dto.itemId);
        }
    }
}
