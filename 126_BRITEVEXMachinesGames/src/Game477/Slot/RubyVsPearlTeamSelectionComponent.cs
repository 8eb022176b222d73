/*
 * Early-initialization component that asks for the room state and records whether the current user
 * holds a pearl-team position. Other components, such as the welcome sound and emotion components,
 * read the answer through IsPearlTeam. Initialize subscribes to room-state messages, publishes a
 * room-state request for the machine and returns a task that completes when the first message is
 * handled or when OnTimerEnd runs. IsPearlTeam stays false until a message with a pearl position
 * arrives, so readers should use it only after that task completes.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using BRITEVEX.Machines.Contracts;
    using global::EventBus;
    using global::EventBus.Serializable;
    using Monosyne;
    using Monosyne.Ext;
    using Slots.Components;
    using Slots.Components.EarlyInitialization;
    using global::EventBus.Events.Data;
    using XLog;

    /// <inheritdoc />
    public class RubyVsPearlTeamSelectionComponent : SlotComponentBase, IEarlyInitialization
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RubyVsPearlTeamSelectionComponent));

        private readonly IEventBusService _eventBusService;
        private readonly TaskCompletionSource<Unit> _taskCompletionSource;

        private GameTimer _autoHideTimer;
        private IDisposable _subscription;

        public bool IsPearlTeam => this._isPearlTeam;

        private bool _isPearlTeam;

        /// <inheritdoc />
        public RubyVsPearlTeamSelectionComponent(
            IEventBusService eventBusService)
        {
            this._eventBusService = eventBusService;
            this._taskCompletionSource = new TaskCompletionSource<Unit>();
        }

        /// <inheritdoc />
        public Task Initialize(
            int machineId,
            CancellationToken token)
        {
            this._autoHideTimer = new GameTimer(5 * 1000, GameTimer.TimerMode.OneShot);
            this._autoHideTimer.Elapsed += this.OnTimerEnd;

            this._subscription = this._eventBusService.SubscribeDeserializableData<SocialLiftRoomStateDto>(
                "BRITEVEX.SocialLift",
                "SocialLiftRoomState",
                this.UpdateUserPanelStateHandler);

            this._eventBusService.SerializeAndPublish(
                "BRITEVEX.SocialLift",
                "GetRoomState",
                new GetRoomStateDto
                {
                    MachineId = machineId
                });

            return this._taskCompletionSource.Task;
        }

        private void UpdateUserPanelStateHandler(
            SocialLiftRoomStateDto socialLiftRoomStateModel)
        {
            // Only the first message is used: the subscription is disposed and the timeout handler
            // detached before the team is checked.
            this._subscription.DisposeIfNotNull();

            this._autoHideTimer.Elapsed -= this.OnTimerEnd;

            var currentUser = socialLiftRoomStateModel.users.FirstOrDefault(dto => dto.isCurrentUser);
            // A missing current user, or a position id outside the pearl list, leaves the flag
            // false.
            if (currentUser != null && RubyVsPearlConstants.PearlTeamIds.Contains(currentUser.positionId))
            {
                this._isPearlTeam = true;
            }

            // The flag is set before the task completes, so code awaiting Initialize reads the
            // final value.
            this._taskCompletionSource.SetResult(Unit.Nothing);
        }

        private void OnTimerEnd()
        {
            Log.Error("RoomState did not get.");
            this._autoHideTimer.Stop();
            this._subscription.DisposeIfNotNull();
            // On this timeout path the flag keeps its default of false, so the user is treated as
            // not on the pearl team.
            this._taskCompletionSource.SetResult(Unit.Nothing);
        }

        /// <inheritdoc />
        protected override void OnDispose()
        {
            this._subscription.DisposeIfNotNull();
            base.OnDispose();
        }
    }
}
