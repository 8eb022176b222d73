using System;
using System.Threading;
using BRITEVEX.SocialLift.Api.Models.OnFire;

namespace BRITEVEX.SocialLift.Service
{
    /// <summary>
    /// Service to handle the on fire events
    /// </summary>
    public interface ISocialLiftOnFireService : IDisposable
    {
        /// <summary>
        /// Invoked when on fire level changed value
        /// </summary>
        event Action<SocialLiftOnFireLevelChangedModel> ChangedOnFireLevel;

        /// <summary>
        /// Feature is available to use
        /// </summary>
        bool IsAvailable { get; }

        /// <summary>
        /// Initialize the service
        /// </summary>
        void Initialize(BRITEVEX.Ixtalor.Api.Service.IIxtalorService ixtalorService, ISocialLiftRoomService roomService, CancellationToken token);
    }
}
