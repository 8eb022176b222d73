/*
 * Tracks whether the player is still active in a social lift room and shows a popup that either
 * warns them or tells them they were excluded. A one-shot timer fires once per interval. Spins,
 * free spins, a running bonus game and a locked view context all count as activity, which the
 * controller reports through the inactive-state service. The service raises UserInactive and
 * UserLeft, which build the popup and presenter if needed, switch it to the warn or excluded state
 * and show it. After either popup button, the presenter is dropped, so the next event builds a
 * fresh view.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SocialLift.Api.Dtos.Response;
using BRITEVEX.SocialLift.Api.Models.Inactive;
using BRITEVEX.SocialLift.InactiveState.Presenter;
using BRITEVEX.SocialLift.InactiveState.View;
using BRITEVEX.SocialLift.Service;
using XLog;
using SF.Common.Controllers.Infra;
using Logger = XLog.Logger;

namespace BRITEVEX.SocialLift.InactiveState.Controller
{
    /// <summary>
    /// Carries the timer interval in milliseconds and the inactive-state service into the
    /// controller's constructor.
    /// </summary>
    public class InactiveStateControllerParameter
    {
        public readonly int UserInactiveIntervalMs;
        public readonly ISocialLiftInactiveStateService InactiveService;

        public InactiveStateControllerParameter(int userInactiveIntervalMs, ISocialLiftInactiveStateService inactiveService)
        {
            InactiveService = inactiveService;
            UserInactiveIntervalMs = userInactiveIntervalMs;
        }
    }

    public class SocialLiftInactiveStateController : UIControllerBase
    {
        private static Logger Log = LogManager.Default.GetLogger("SocialLiftInactiveStateController");
        public event Action CloseRoomKickOut = () => { };
        public event Action DisconnectInitialized = () => { };

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly SocialLiftObservableViewContext _socialLiftObservableViewContext;

        /// <summary>
        /// Created on demand by InitPresenter, and disposed when a newer view replaces it or in
        /// OnDispose.
        /// </summary>
        private SocialLiftInactiveStatePopup _inactiveStateView;
        /// <summary>
        /// Non-null only between a successful InitPresenter and a button click; OnUserInactive and
        /// OnUserLeft treat null as the signal to build a new view and presenter.
        /// </summary>
        private SocialLiftInactiveStatePresenter _presenter;
        private ISocialLiftInactiveStateService _inactiveStateService;
        private IDisposable[] _subscriptions;
        private GameTimer _inactiveStateTimer;
        private bool _isSpinOccurred;
        /// <summary>
        /// True after a tick found no activity; the first spin after that reports activity at once
        /// instead of waiting for the next tick.
        /// </summary>
        private bool _hasNoSpinOccurredPreviousTime;
        /// <summary>
        /// True between BonusGameStarted and BonusGameEnded, so a running bonus game counts as
        /// activity on every tick.
        /// </summary>
        private bool _isMiniGame;

        public SocialLiftInactiveStateController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler, IPresenterFactory presenterFactory, IEventBusSubscriber eventBusSubscriber,
            IObservableViewContext observableViewContext, SocialLiftObservableViewContext socialLiftObservableViewContext,
            InactiveStateControllerParameter parameter) : base(uiFactory, overlayFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _assetsHandler = assetsHandler;
            _presenterFactory = presenterFactory;
            _observableViewContext = observableViewContext;
            _socialLiftObservableViewContext = socialLiftObservableViewContext;
            _inactiveStateService = parameter.InactiveService;

            // The timer is a one-shot (NoRepeat); it is started in OnStart and restarted on each tick.
            InitTimer(parameter.UserInactiveIntervalMs);
        }

        protected override void OnInitialize()
        { }

        protected override void OnStart()
        {
            // The handles are kept so OnStop can dispose them together; SpinStarted and
            // FreeSpinStarted share one handler.
            _subscriptions = new[]
            {
                _eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity"
                    , "SpinStarted", OnSpinStarted),

                _eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity",
                    "FreeSpinStarted", OnSpinStarted),

                _eventBusSubscriber.Subscribe<BonusGameData>("BRITEVEX.BonusGame",
                    "BonusGameStarted", OnBonusGameStarted),

                _eventBusSubscriber.Subscribe<BonusGameData>("BRITEVEX.BonusGame",
                    "BonusGameEnded", OnBonusGameEnded)
            };

            _inactiveStateService.UserInactive += OnUserInactive;
            _inactiveStateService.UserLeft += OnUserLeft;

            // The first tick comes one interval after start, and each tick restarts the timer
            // itself.
            _inactiveStateTimer.Start();
        }

        /// <summary>
        /// Replaces any earlier view, then loads the assets and builds a new one; if that yields
        /// null, _presenter is left unset for the callers to check. A presenter is only created for
        /// an existing view, so a non-null _presenter implies a non-null view, which ShowPopup
        /// relies on.
        /// </summary>
        private async Task InitPresenter()
        {
            _inactiveStateView.DisposeIfNotNull();
            _inactiveStateView = await GetView(StopToken, ViewContext);

            if (_inactiveStateView == null)
            {
                return;
            }

            _presenter = _presenterFactory.Create<SocialLiftInactiveStatePresenter, ISocialLiftInactiveStatePopup>(_inactiveStateView);

            if (_presenter != null)
            {
                _presenter.CloseClicked += OnCloseClicked;
                _presenter.BackClicked += OnBackClicked;
            }
        }

        private void InitTimer(int userInactiveInterval)
        {
            if (_inactiveStateTimer == null)
            {
                _inactiveStateTimer = new GameTimer(userInactiveInterval, GameTimer.TimerMode.NoRepeat);
                _inactiveStateTimer.Elapsed += OnInactiveStateTimerElapsed;
            }
        }

        protected override void OnStop()
        {
            _inactiveStateTimer.Stop();

            if (_subscriptions != null)
            {
                _subscriptions.DisposeAll();
            }

            if (_inactiveStateService != null)
            {
                _inactiveStateService.UserInactive -= OnUserInactive;
                _inactiveStateService.UserLeft -= OnUserLeft;
            }
        }

        /// <summary>
        /// Elapsed is detached here rather than in OnStop, so a later OnStart can restart the same
        /// timer with its handler.
        /// </summary>
        protected override void OnDispose()
        {
            _inactiveStateTimer.Stop();
            _inactiveStateTimer.Elapsed -= OnInactiveStateTimerElapsed;

            _inactiveStateView.DisposeIfNotNull();
        }

        /// <summary>
        /// Restarting first keeps ticks one interval apart even while SendUserIsActive is awaited.
        /// Example with 60000 ms: no spin by the 60 s tick sets _hasNoSpinOccurredPreviousTime; a
        /// spin at 75 s reports activity at once and sets _isSpinOccurred; the 120 s tick reports
        /// it again and clears the flag.
        /// </summary>
        private async void OnInactiveStateTimerElapsed()
        {
            _inactiveStateTimer.Start();
            // The room view context from SocialLiftObservableViewContext is checked when one is
            // set, otherwise the shared one.
            if (_socialLiftObservableViewContext.GetVieWContext().IsLocked || _isMiniGame || _isSpinOccurred)
            {
                Log.Info(LogCategory.Feature | LogCategory.Api, "User is active, on timer elapsed.");
                await _inactiveStateService.SendUserIsActive(DisposeToken);
            }
            else
            {
                _hasNoSpinOccurredPreviousTime = true;
            }

            _isSpinOccurred = false;
        }

        /// <summary>
        /// Reports at once only after an idle tick, so steady spinning is reported once per tick
        /// rather than once per spin.
        /// </summary>
        private async void OnSpinStarted()
        {
            if (_hasNoSpinOccurredPreviousTime)
            {
                Log.Info(LogCategory.Feature | LogCategory.Api, "User is active, he is spinning.");
                await _inactiveStateService.SendUserIsActive(DisposeToken);
            }

            _hasNoSpinOccurredPreviousTime = false;
            _isSpinOccurred = true;
        }

        private void OnBonusGameEnded(BonusGameData obj)
        {
            _isMiniGame = false;
        }

        private void OnBonusGameStarted(BonusGameData obj)
        {
            _isMiniGame = true;
        }

        /// <summary>
        /// Shows the view only when it is not attached to the scene yet, so a repeated warning just
        /// changes the visible popup's state. The child context is tied to StopToken and disposed
        /// after Show completes.
        /// </summary>
        private async Task ShowPopup()
        {
            if (_inactiveStateView.Parent == null)
            {
                using (var viewContext = _observableViewContext.ViewContext.CreateChild(StopToken))
                {
                    await viewContext.Show(_inactiveStateView, DisposeToken,
                        SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotBackShowingBehavior());
                }
            }
        }

        /// <summary>
        /// Back means the player is still here: activity is reported, then the presenter is
        /// dropped.
        /// </summary>
        private async void OnBackClicked()
        {
            Log.Info(LogCategory.Feature | LogCategory.Api, "User is active, on click on inactive popup.");
            await _inactiveStateService.SendUserIsActive(DisposeToken);
            UnsubscribePresenter();
        }

        /// <summary>
        /// Leaving the room is left to CloseRoomKickOut subscribers; the presenter is dropped
        /// either way.
        /// </summary>
        private void OnCloseClicked()
        {
            CloseRoomKickOut();
            UnsubscribePresenter();
        }

        private async Task<SocialLiftInactiveStatePopup> GetView(CancellationToken token, IViewContext viewContext)
        {
            if (!await _assetsHandler.RequestAndWait("social_lift_inactive_state", token, viewContext, OverlayFactory))
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, $"Social lift inactive state popups assets weren't loaded");
                return null;
            }

            return await UIFactory.CreateAndInitializeAsync<SocialLiftInactiveStatePopup>(token);
        }

        /// <summary>
        /// DisconnectInitialized fires before any await, so it is raised even if the popup cannot
        /// be built. With an existing presenter, its view is switched to the excluded state in
        /// place without calling ShowPopup.
        /// </summary>
        private async void OnUserLeft(SocialLiftUserLeftDto dto)
        {
            DisconnectInitialized();
            if (_presenter == null)
            {
                await InitPresenter();

                if(_presenter == null)
                {
                    Log.Error(LogCategory.Feature | LogCategory.Api, "Presenter is null.");
                    return;
                }

                _presenter.ToggleToExcludedState();

                await ShowPopup();
            }
            else
            {
                _presenter.ToggleToExcludedState();
            }
        }

        private async void OnUserInactive(SocialLiftUserInactiveModel model)
        {
            // A warning reuses an existing presenter; otherwise it builds a new view and presenter,
            // disposing any previous view.
            if (_presenter == null)
            {
                await InitPresenter();
            }

            // Checked again because InitPresenter leaves _presenter null when the assets or the
            // view fail to load.
            if (_presenter == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Presenter is null.");
                return;
            }

            _presenter.ToggleToWarnState();
            await ShowPopup();
        }

        /// <summary>
        /// Clears the presenter; the view stays referenced and is disposed by the next
        /// InitPresenter or by OnDispose.
        /// </summary>
        private void UnsubscribePresenter()
        {
            if (_presenter != null)
            {
                _presenter.CloseClicked -= OnCloseClicked;
                _presenter.BackClicked -= OnBackClicked;
                _presenter = null;
            }
        }
    }
}
