/*
 * Carries a user's inactivity notice with the seconds left until kick-out. The builder requires
 * the response and the user id to be present and the time to be non-negative. Each failed check
 * logs an error and answers the shared Empty model.
 */
using XLog;

namespace BRITEVEX.SocialLift.Api.Models.Inactive
{
    public class SocialLiftUserInactiveModel
    {
        public readonly string UserId;
        public readonly int KickOutTimeInSec;

        public SocialLiftUserInactiveModel(string userId, int kickOutTimeInSec)
        {
            UserId = userId;
            KickOutTimeInSec = kickOutTimeInSec;
        }
        public bool IsEmpty { get { return this == Empty; } }
        public static SocialLiftUserInactiveModel Empty = new SocialLiftUserInactiveModel(string.Empty, 0);
    }

    public class SocialLiftUserInactiveModelBuilder 
    {
        private Logger Log
        {
            get { return LogManager.Default.GetLogger("SocialLiftUserInactiveModelBuilder"); }
        }
        public SocialLiftUserInactiveModel Build(Dtos.Response.SocialLiftUserInactiveDto dto)
        {
            if (dto == null)
            {
                Log.Error("SocialLiftUserInactiveDto is null");
                return SocialLiftUserInactiveModel.Empty;
            }

            // Only null is rejected here, so an empty user id string passes.
            if (dto.userId == null)
            {
                Log.Error("SocialLiftUserInactiveDto.userId is null");
                return SocialLiftUserInactiveModel.Empty;
            }
            // Negative values are rejected and zero passes. For example, -1 gives Empty, while 0
            // gives a model with KickOutTimeInSec 0 that IsEmpty still reports as not empty, since
            // it tests by reference.
            if (dto.kickOutTimeInSec < 0)
            {
                Log.Error("SocialLiftUserInactiveDto.kickOutTimeInSec is incorrect");
                return SocialLiftUserInactiveModel.Empty;
            }
            return new SocialLiftUserInactiveModel(dto.userId, dto.kickOutTimeInSec);
        }
    }
}
