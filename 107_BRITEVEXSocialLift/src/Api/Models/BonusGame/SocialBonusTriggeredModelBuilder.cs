/*
 * Checks a bonus-trigger response field by field in a fixed order. At the first field that fails,
 * it logs one error and answers the shared Empty model. Only a response that passes every check
 * becomes a new SocialBonusTriggeredModel, which carries its values unchanged.
 */
using BRITEVEX.SocialLift.Api.Dtos.Response.BonusGame;
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.BonusGame
{
    public class SocialBonusTriggeredModelBuilder
    {
        private Logger Logger => LogManager.Default.GetLogger(nameof(SocialBonusTriggeredModelBuilder));

        public SocialBonusTriggeredModel Build(SocialBonusTriggeredDto dto)
        {
            if (dto == null)
            {
                Logger.Log(LogLevel.Error, "Social Bonus game trigger dto is invalid");
                return SocialBonusTriggeredModel.Empty;
            }
            if (string.IsNullOrEmpty(dto.UserId))
            {
                Logger.Log(LogLevel.Error, "Social Bonus game user id is invalid");
                return SocialBonusTriggeredModel.Empty;
            }
            if (string.IsNullOrEmpty(dto.UserName))
            {
                Logger.Log(LogLevel.Error, "Social Bonus game user name is invalid");
                return SocialBonusTriggeredModel.Empty;
            }
            // Only null is rejected here, so an empty id array passes and yields a model with no
            // users in the slot.
            if (dto.UserInSlotIds == null)
            {
                Logger.Log(LogLevel.Error, "Social Bonus game users in slot data is invalid");
                return SocialBonusTriggeredModel.Empty;
            }
            // Only the exact value -1 is rejected, which matches Empty's Waiting. Any other value
            // passes, including 0 and other negatives.
            if (dto.Waiting == -1)
            {
                Logger.Log(LogLevel.Error, "Social Bonus game waiting time is invalid");
                return SocialBonusTriggeredModel.Empty;
            }
            if (string.IsNullOrEmpty(dto.BonusType))
            {
                Logger.Log(LogLevel.Error, "Social Bonus type is invalid");
                return SocialBonusTriggeredModel.Empty;
            }

            return new SocialBonusTriggeredModel(dto.UserId, dto.UserName, dto.UserInSlotIds, dto.Waiting, dto.BonusType);
        }
    }
}
