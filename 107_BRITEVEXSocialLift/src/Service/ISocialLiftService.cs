using System;
using BRITEVEX.SocialLift.Model;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SocialLift.Service
{
    /// <summary>
    /// Service to handle the room events
    /// </summary>
    public interface ISocialLiftService : IDisposable
    {
        /// <summary>
        /// Triggered when the user has connected to the host
        /// </summary>
        event Action Connected;

        /// <summary>
        /// Triggered when the user has lost connection to the host
        /// </summary>
        event Action ConnectionLost;

        /// <summary>
        /// Triggered when the user has resumed the connection
        /// </summary>
        event Action ConnectionResumed;

        /// <summary>
        /// Triggered when the user is retrying to connect
        /// </summary>
        event Action ConnectionRetried;

        /// <summary>
        /// Triggered when the connection has interruped due to host
        /// informing service shutdown.
        /// </summary>
        event Action ConnectionInterrupted;

        /// <summary>
        /// Starts the matching with the lift server to enter a room
        /// </summary>
        Task StartMatching(int machineId, CancellationToken cancellationToken);

        /// <summary>
        /// Service to handle the room events
        /// </summary>
        ISocialLiftRoomService Room { get; }

        /// <summary>
        /// Service to handle bonus
        /// </summary>
        ISocialLiftBonusGameService SocialBonus { get; }

        /// <summary>
        /// Service to handle inactiveState active events
        /// </summary>
        ISocialLiftInactiveStateService InactiveState { get; }

        /// <summary>
        /// Service to handle big and mega win events
        /// </summary>
        ISocialLiftBigMegaWinService BigMegaWinService { get; }

        /// <summary>
        /// Service to handle emoji events
        /// </summary>
        ISocialLiftEmojiService EmojiService { get; }

        /// <summary>
        /// Service to handle on fire events
        /// </summary>
        ISocialLiftOnFireService OnFireService { get; }

        /// <summary>
        /// Service to handle board events
        /// </summary>
        ISocialLiftBoardService BoardService { get; }

        /// <summary>
        /// Returns true if the player is matched to a room
        /// </summary>
        bool Matched { get; }

        /// <summary>
        ///  Leave the room
        /// </summary>
        Task LeaveRoom(CancellationToken cancellationToken, SocialLiftLeaveReasons leaveReason);

        /// <summary>
        /// Disconnects the user from the host
        /// </summary>
        Task Disconnect();

        /// <summary>
        /// Initialize SLM
        /// </summary>
        void Init();
    }
}
