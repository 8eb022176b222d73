/*
 * Icon model component that waits during early initialization for the room state, then installs an
 * icon model factory whose icon mapping depends on the current user's team. Initialize starts a
 * five-second one-shot timer, subscribes to room-state messages and publishes a room-state request
 * for the machine. The task it returns completes either when the first room-state message arrives
 * or when the timer elapses. Only the message path calls SetIconModelFactory, so this class sets
 * no factory on timeout.
 */
namespace BRITEVEX.Machines.Games.Game477.Slot.Icons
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
    using Slots.Components.EarlyInitialization;
    using Slots.Components.MultiEngine;
    using Slots.Components.MultiEngine.IconModelFactorys;
    using global::EventBus.Events.Data;
    using XLog;

    /// <inheritdoc />
    public class RubyVsPearlIconModelComponent : MultiEngineIconModelComponent, IEarlyInitialization
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RubyVsPearlIconModelComponent));

        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Completed with Unit.Nothing by whichever of the two paths runs; Initialize hands out its
        /// Task.
        /// </summary>
        private readonly TaskCompletionSource<Unit> _taskCompletionSource;

        private GameTimer _autoHideTimer;
        private IDisposable _subscription;

        /// <inheritdoc />
        public RubyVsPearlIconModelComponent(
            MultiEngineReelConfigComponent configComponent,
            IEventBusService eventBusService)
            : base(configComponent)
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
            // The timer starts before the request goes out, so a reply that never comes still ends
            // the wait after 5000 ms.
            this._autoHideTimer.Start();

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
            // Only the first room-state message is used: the subscription is dropped and the
            // timeout handler detached, though the timer itself is not stopped here.
            this._subscription.DisposeIfNotNull();

            this._autoHideTimer.Elapsed -= this.OnTimerEnd;

            var currentUser = socialLiftRoomStateModel.users.FirstOrDefault(dto => dto.isCurrentUser);
            // A room state with no current user counts as not on the pearl team.
            var isPearlTeam = currentUser != null && RubyVsPearlConstants.PearlTeamIds.Contains(currentUser.positionId);

            var factory =
                new MappedIconModelFactory(
                    new SymbolIconModelFactory(33),
                    isPearlTeam ? RubyVsPearlConstants.PearlIconMapping : null,
                    RubyVsPearlConstants.IconSoundMapping);

            this.SetIconModelFactory(factory);

            this._taskCompletionSource.SetResult(Unit.Nothing);
        }

        private void OnTimerEnd()
        {
            Log.Error("RoomState did not get.");
            this._autoHideTimer.Stop();
            this._subscription.DisposeIfNotNull();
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
