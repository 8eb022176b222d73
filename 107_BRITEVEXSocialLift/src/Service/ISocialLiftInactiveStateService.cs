using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SocialLift.Api.Models.Inactive;
using BRITEVEX.SocialLift.Api.Dtos.Response;

namespace BRITEVEX.SocialLift.Service
{
    /// <summary>
    /// Service to handle the inactiveState events
    /// </summary>
    public interface ISocialLiftInactiveStateService : IDisposable
    {
        /// <summary>
        /// Invoked when user left room
        /// </summary>
        event Action<SocialLiftUserLeftDto> UserLeft;

        /// <summary>
        /// Invoked when user is inactive
        /// </summary>
        event Action<SocialLiftUserInactiveModel> UserInactive;

        /// <summary>
        /// Invoked when inactive users have be confirmed is active
        /// </summary>
        event Action<SocialLiftUserInactiveModel> UserActiveConfirmation;

        /// <summary>
        /// Sends to other players that someone is inactive
        /// </summary>
        event Action<SocialLiftUserInactiveModel> OtherUserInactive;

        /// <summary>
        /// Initialize the service
        /// </summary>
        void Initialize(BRITEVEX.Ixtalor.Api.Service.IIxtalorService ixtalorService);

        /// <summary>
        /// Send when user is active
        /// </summary>
        Task SendUserIsActive(CancellationToken cancellationToken);
    }
}
