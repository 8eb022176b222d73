/*
 * Decides whether the profile screen should open and with which result. GetResult maps the opening
 * condition to a result and calls the profile service only for IfNotFilled.
 */
using System.Threading.Tasks;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.Profile.Common.Model;
using BRITEVEX.Profile.Common.Service;

namespace BRITEVEX.Profile.Profile.Interactor
{
    public class ProfileOpeningInteractor : IProfileOpeningInteractor
    {
        private readonly IProfileService _service;

        public ProfileOpeningInteractor(IProfileService service)
        {
            _service = service;
        }

        public async Task<ProfileOpeningResult> GetResult(OpeningCondition condition)
        {
            // Any condition other than Forced or IfNotFilled leaves this default, Closed.
            ProfileOpeningResult result = ProfileOpeningResult.Closed;

            switch (condition)
            {
                case OpeningCondition.Forced:
                    result = ProfileOpeningResult.ForceOpened;
                    break;
                case OpeningCondition.IfNotFilled:
                    result = await GetResultByUserProfileStatus();
                    break;
            }

            return result;
        }

        /// <summary>
        /// An existing profile yields ProfileCreated, a missing profile forces the screen open and
        /// a service error yields Error. Any other status falls back to Closed.
        /// </summary>
        private async Task<ProfileOpeningResult> GetResultByUserProfileStatus()
        {
            UserProfileStatus status = await _service.GetUserProfileStatus();

            switch (status)
            {
                case UserProfileStatus.HasProfile:
                    return ProfileOpeningResult.ProfileCreated;
                case UserProfileStatus.HasNoProfile:
                    return ProfileOpeningResult.ForceOpened;
                case UserProfileStatus.Error:
                    return ProfileOpeningResult.Error;
            }

            return ProfileOpeningResult.Closed;
        }

        /// <summary>
        /// There is nothing to release here, because the interactor holds only the service
        /// reference.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
