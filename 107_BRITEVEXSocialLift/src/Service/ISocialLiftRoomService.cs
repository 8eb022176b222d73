using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.SocialLift.Character.Model;
using BRITEVEX.SocialLift.Api.Models.Join;
using BRITEVEX.SocialLift.Room.CellMap.Model;
using BRITEVEX.SocialLift.Api.Models.PositionOccupied;
using BRITEVEX.SocialLift.Room.Model;
using BRITEVEX.SocialLift.Api.Models.RoomProgress;

namespace BRITEVEX.SocialLift.Service
{
    /// <summary>
    /// Service to handle the room events
    /// </summary>
    public interface ISocialLiftRoomService : IDisposable
    {
        /// <summary>
        /// Invoked when user has joined the room and is added to position in room,
        /// can be invoked after entering a room
        /// </summary>
        event Action<SocialLiftUserJoinModel> UserJoinAccepted;

        /// <summary>
        /// Invoked when user has changed position in room, 
        /// user with this id has changed position
        /// </summary>
        event Action<string> UserPositionHasChanged;

        /// <summary>
        /// Invoked when user profile has updated, 
        /// user with this id has changed position
        /// </summary>
        event Action<string> UserProfileUpdated;

        /// <summary>
        /// Invoked when user tried joined and cell position is occupied by other user
        /// </summary>
        event Action<SocialLiftUserPositionOccupiedModel> UserPositionIsOccupied;

        /// <summary>
        /// Invoked when user left the room
        /// </summary>
        event Action<CharacterModel> UserLeft;

        /// <summary>
        /// Invoked when server change machine indication for any reason
        /// </summary>
        event Action MachineIndicationHasChanged;

        /// <summary>
        /// Invoked when room progress has been changed
        /// </summary>
        event Action<SocialLiftRoomProgressModel> RoomProgressHasChanged;

        /// <summary>
        /// Initialize the service
        /// </summary>
        Task Initialize(BRITEVEX.Ixtalor.Api.Service.IIxtalorService ixtalorService, int machineId);

        /// <summary>
        /// The model for the current room
        /// </summary>
        RoomModel RoomModel { get; }

        /// <summary>
        /// Change current user position
        /// </summary>
        /// <param name="position">Cell Position to change</param>
        Task ChangeCurrentUserPosition(CellPosition position, CancellationToken cancellationToken);
        /// <summary>
        /// Replaces the character shown for the current user in the room. The notifyServer flag
        /// decides whether the change is also sent to the server; pass false when applying a
        /// character the server already reported, so it is not echoed back. The token is named
        /// disposeToken, so the call is expected to be cancelled when the room service is disposed.
        /// Callers should therefore be ready for cancellation rather than treat it as a failed
        /// update. It returns a Task, so the change should be awaited before relying on RoomModel
        /// reflecting the new character.
        /// </summary>
        Task UpdateOwnCharacter(CharacterType characterType, bool notifyServer, System.Threading.CancellationToken disposeToken);
    }
}
