using System;
using BRITEVEX.SocialLift.Contracts;

namespace BRITEVEX.SocialLift.Service
{
    /// <summary>
    /// Service to handle the board events
    /// </summary>
    public interface ISocialLiftBoardService : IDisposable
    {
        /// <summary>
        /// Invoked when a player joins on the board
        /// </summary>
        event Action<SlotSnakeBoardData> BoardOnJoinUpdated;

        /// <summary>
        /// Invoked when the board pin is reinitialized to the
        /// original position
        /// </summary>
        event Action<SlotSnakeBoardData> BoardReinitialized;

        /// <summary>
        /// Invoked when player (current, target or common) moves on the board
        /// </summary>
        event Action<SlotSnakePinUpdatedData> PinMoved;

        /// <summary>
        /// Invoked when the dices has changed
        /// </summary>
        event Action<SlotSnakeDicesData> DicesUpdated;

        /// <summary>
        /// Invoked when the current player has recived a rewards
        /// </summary>
        event Action<SlotSnakeRewardData> PrizeRewarded;

        /// <summary>
        /// Invoked every tick of the dices timer
        /// </summary>
        event Action<SlotSnakeDicesTimeData> DicesTimerUpdated;

        /// <summary>
        /// Invoked when the qmark level has changed immediately
        /// </summary>
        event Action<SlotSnakeQmarkLevelChangedData> QmarkLevelUpdateImmediately;

        /// <summary>
        /// Invoked when the qmark level has changed
        /// </summary>
        event Action<SlotSnakeQmarkLevelChangedData> QmarkLevelChanged;

        /// <summary>
        /// Invoked when a special signal is received
        /// </summary>
        event Action<SpecialSignalData> SpecialSignal;

        /// <summary>
        /// Invoked when the qmark is saved
        /// </summary>
        event Action QmarkSaved;
        /// <summary>
        /// Raised with the data for a free spin that has started on the board. It is delivered
        /// through the same messaging service passed to Initialize, so handlers should be attached
        /// before Initialize if no early event may be missed. Like the other board events, it is an
        /// Action delegate, so a handler that throws stops the remaining subscribers from being
        /// called for that event.
        /// </summary>
        event Action<SlotSnakeFreeSpinStartedData> FreeSpinStarted;

        /// <summary>
        /// Initialize the service
        /// </summary>
        void Initialize(BRITEVEX.Ixtalor.Api.Service.IIxtalorService ixtalorService);
    }
}
