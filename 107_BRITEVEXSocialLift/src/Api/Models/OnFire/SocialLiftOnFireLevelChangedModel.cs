using SF.Common.Logging;
using BRITEVEX.SocialLift.Api.Dtos.Compatible;
using Linq.Extras;
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.OnFire
{
    /// <summary>
    /// Carries a user's streak level. Empty is a fresh instance on every read, so reference
    /// comparison against Empty never matches; check UserId instead.
    /// </summary>
    public class SocialLiftOnFireLevelChangedModel
    {
        public readonly string UserId;
        public readonly int Level;

        public static SocialLiftOnFireLevelChangedModel Empty
        {
            get { return new SocialLiftOnFireLevelChangedModel(string.Empty, 0); }
        }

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
