using SF.Common.Logging;
using BRITEVEX.SocialLift.Api.Dtos.Compatible;
using Linq.Extras;
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.OnFire
{
    /// <summary>
    /// Carries a user's streak level. Empty is one shared instance: the builder answers it for a message it cannot
    /// use, and the service drops the message by comparing references.
    /// </summary>
    public class SocialLiftOnFireLevelChangedModel
    {
        public readonly string UserId;
        public readonly int Level;

        public static readonly SocialLiftOnFireLevelChangedModel Empty = new SocialLiftOnFireLevelChangedModel(string.Empty, 0);

        public SocialLiftOnFireLevelChangedModel(string userId, int level)
        {
            UserId = userId;
            Level = level;
        }
    }

    public class SocialLiftOnFireChangedModelBuilder 
    {
        private Logger Log
        {
            get { return LogManager.Default.GetLogger("SocialLiftOnFireChangedModelBuilder"); }
        }
        public SocialLiftOnFireLevelChangedModel Build(SocialLiftReceivedOnFireDto dto)
        {
            if (dto == null)
            {
                Log.Error(LogCategory.Feature, "Dto is null.");
                return SocialLiftOnFireLevelChangedModel.Empty;
            }
            // The level is not range-checked; the cast keeps whatever integer value the dto holds.
            if (dto.userId.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature, "UserId is null or empty.");
                return SocialLiftOnFireLevelChangedModel.Empty;
            }
            return new SocialLiftOnFireLevelChangedModel(dto.userId, (int)dto.level);
        }
    }
}
