/*
 * Keeps the room progress bar in step with the room service. On start it draws the current
 * progress, then passes each progress change to the presenter. Between the SocialRoomRestarting
 * and SocialRoomOpened event bus messages, changes are held back, and only the latest held model
 * is shown when the room opens again. OnStart subscribes to the service event and to both bus
 * messages, and OnStop removes them.
 */
using Core.Utils;
using EventBus;
using EventBus.Extensions;
using JetBrains.Annotations;
using SF.Common.Controllers.Infra;
using BRITEVEX.SocialLift.Api.Models.RoomProgress;
using BRITEVEX.SocialLift.Room.Progress.Presenter;
using BRITEVEX.SocialLift.Service;

namespace BRITEVEX.SocialLift.Room.Progress.Controller
{
    public class SocialRoomProgressController : ControllerBase
    {
        private readonly IEventBusService _eventBusService;
        private readonly ISocialLiftRoomService _roomService;
        private readonly SocialRoomProgressPresenter _presenter;
        /// <summary>
        /// This flag is set when the room restarts and cleared when it opens again. Meanwhile,
        /// every progress update is postponed.
        /// </summary>
        private bool _roomRestarting;
        private CompositeDisposable _compositeDisposable;

        /// <summary>
        /// Empty marks that no update is waiting; OnRoomOpened replays only when the field differs
        /// from it.
        /// </summary>
        private SocialLiftRoomProgressModel _postponedModel = SocialLiftRoomProgressModel.Empty;

        public SocialRoomProgressController(SocialRoomProgressControllerParameters parameters,
            [NotNull] IEventBusService eventBusService)
        {
            _eventBusService = eventBusService;
            _roomService = parameters.RoomService;
            _presenter = parameters.ProgressPresenter;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            var progress = _roomService.RoomModel.RoomProgress;
            _presenter.SetProgress(progress.Size, progress.CurrentProgress);
            Subscribe();

            // Both bus subscriptions live in one disposable, so OnStop ends them together.
            _compositeDisposable = new CompositeDisposable
            (
                _eventBusService.SubscribeSimple("BRITEVEX.SocialLift", "SocialRoomRestarting", OnRoomRestarting),
                _eventBusService.SubscribeSimple("BRITEVEX.SocialLift", "SocialRoomOpened", OnRoomOpened)
            );
        }

        private void OnRoomOpened()
        {
            // The flag is cleared before the replay, so any update that arrives from now on goes
            // straight to the presenter.
            _roomRestarting = false;
            if (_postponedModel != SocialLiftRoomProgressModel.Empty)
            {
                _presenter.UpdateProgress(_postponedModel);
                // Reset so that a later open with no update during the restart replays nothing.
                _postponedModel = SocialLiftRoomProgressModel.Empty;
            }
        }

        private void OnRoomRestarting()
        {
            _roomRestarting = true;
        }

        protected override void OnStop()
        {
            Unsubscribe();

            _compositeDisposable.Dispose();
        }

        protected override void OnDispose()
        {
        }

        private void Subscribe()
        {
            _roomService.RoomProgressHasChanged += OnRoomProgressUpdated;
        }

        private void Unsubscribe()
        {
            _roomService.RoomProgressHasChanged -= OnRoomProgressUpdated;
        }

        private void OnRoomProgressUpdated(SocialLiftRoomProgressModel progressModel)
        {
            if (_roomRestarting)
            {
                // Each postponed update overwrites the previous one, and only the last model is
                // replayed. Because UpdateProgress animates from that model's PreviousValue,
                // updates skipped in between are not animated.
                _postponedModel = progressModel;
                return;
            }

            _presenter.UpdateProgress(progressModel);
        }
    }
}
