// Stand-in for the maker's login framework (SM.Login.Controller.LoginController): the common login flow. Started, it
// makes its own view context on its canvas (a blank node when none was given), runs OnControllerInitialization
// (install tracking, maintenance check; on a Normal run, the optional update popup when the app store has a newer
// version), reports the initial login-mode selection, then ProcessLoginScreenMode(Mode):
// Normal goes to ProcessLoginScreenModeNormal, which shows the login screen; the Choose* modes are the platform's.
// A signed-in session goes through CompleteLogin: the event stream and session tracking under GetSessionCredential, OnLoginComplete, then the
// controller completes with LoggedInLoginResult. The failure handlers the platforms map their login errors to show
// the popup their name says (contact support on the "ServicePopups" bus topic for a restricted or banned user, the
// social network problem popup), then the login screen again; a maintenance error waits for WaitForMaintenanceFinished
// and runs the mode again.
using System;
using System.Threading.Tasks;
using BRITEVEX.Analytics;
using BRITEVEX.Arena;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Common;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.Shared.Analytics;
using BRITEVEX.Shared.ApplicationLoading;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Social.User;
using BRITEVEX.TextResources;
using Monosyne.Scene.V3;
using SF.Common.Env;
using SF.Common.Utils;
using SF.Common.View;
using SM.Login.API.Controller;
using SM.Login.API.Model;
using XLog;

namespace SM.Login.Controller
{
    public abstract class LoginController : LoginBaseController
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LoginController));

        private readonly SF.Common.UI.ViewContext.ViewContext.Factory _viewContextFactory;
        protected readonly IControllerFactory _controllerFactory;
        protected readonly CommandFactory _commandFactory;
        protected readonly SlotomaniaGame _game;
        protected readonly IAppSettings _settings;
        protected readonly IExecutionStrategies _executionStrategies;
        protected readonly SlotomaniaAnalytics _analytics;
        protected readonly EventStreamingInitializer _eventStreamingInitializer;
        protected readonly SessionTrackingService _sessionTrackingService;
        protected readonly ApplicationLoadingEventAggregator _appLoadingEventAggregator;
        protected readonly Lazy<IGamerSettings> _gamerSettings;
        protected readonly ISocialNetworkProfileMutator _profileMutator;
        private GenericCommandProxy _commandProxy;

        protected LoginController(
            UIFactory uiFactory,
            SF.Common.UI.ViewContext.ViewContext.Factory viewContextFactory,
            IOverlayFactory overlayFactory,
            IControllerFactory controllerFactory,
            CommandFactory commandFactory,
            SlotomaniaGame game,
            IAppSettings settings,
            IExecutionStrategies executionStrategies,
            SlotomaniaAnalytics analytics,
            EventStreamingInitializer eventStreamingInitializer,
            SessionTrackingService sessionTrackingService,
            ApplicationLoadingEventAggregator appLoadingEventAggregator,
            Lazy<IGamerSettings> gamerSettings,
            ISocialNetworkProfileMutator profileMutator) : base(uiFactory, overlayFactory)
        {
            _viewContextFactory = viewContextFactory;
            _controllerFactory = controllerFactory;
            _commandFactory = commandFactory;
            _game = game;
            _settings = settings;
            _executionStrategies = executionStrategies;
            _analytics = analytics;
            _eventStreamingInitializer = eventStreamingInitializer;
            _sessionTrackingService = sessionTrackingService;
            _appLoadingEventAggregator = appLoadingEventAggregator;
            _gamerSettings = gamerSettings;
            _profileMutator = profileMutator;
        }

        protected override async void OnStart()
        {
            try
            {
                await OnControllerInitialization();
                if (!IsControllerAlive)
                    return;
                TrackInitialUserLoginModeSelectionEvent();
                await ProcessLoginScreenMode(Mode);
            }
            catch (Exception e)
            {
                Log.Error($"Login failed: {e}");
                Fail(e);
            }
        }

        protected virtual async Task OnControllerInitialization()
        {
            if (Canvas == null)
                SetCanvas(new ContainerNode(_game));
            ViewContext = _viewContextFactory(Canvas, nameof(LoginController));
            // Taken from the controller's scope while it starts (the platform controllers do not hand them to this base).
            var store = _commandFactory.Get<IApplicationMarketplace>();
            _commandProxy = _commandFactory.Get<GenericCommandProxy>();
            await TrackInstallation();
            await CheckMaintenanceEnabled();
            // Asked on the run that shows the login screen, not again on the silent run that follows the player's choice.
            if (Mode == LoginScreenMode.Normal && store.IsNewerVersionAvailable)
                await ShowSlotomaniaUpdateAvailableOnPossibleUpdate();
        }

        protected virtual Task TrackInstallation() => Task.CompletedTask;

        protected virtual Task CheckMaintenanceEnabled() => Task.CompletedTask;

        protected virtual void TrackInitialUserLoginModeSelectionEvent()
        {
        }

        protected virtual Task ProcessLoginScreenMode(LoginScreenMode mode)
        {
            if (mode == LoginScreenMode.Normal)
                return ProcessLoginScreenModeNormal();
            Log.Warn($"No silent login for {mode}; showing the login screen.");
            ShowLoginScreen(false);
            return Task.CompletedTask;
        }

        protected virtual Task ProcessLoginScreenModeNormal()
        {
            ShowLoginScreen(false);
            return Task.CompletedTask;
        }

        protected abstract void ShowLoginScreen(bool showSpinner = false);

        protected virtual Task OnLoggedIn(GameSession session) => CompleteLogin(session);

        protected async Task CompleteLogin(GameSession session)
        {
            _appLoadingEventAggregator.LoggedIn.Raise(session);
            var credential = GetSessionCredential(session);
            _eventStreamingInitializer.Initialize(credential);
            await _sessionTrackingService.LogParams(credential, session);
            await OnLoginComplete(session);
            Complete(new LoggedInLoginResult(session));
        }

        protected abstract SessionCredential GetSessionCredential(IGameSession session);

        protected virtual Task OnLoginComplete(IGameSession session) => Task.CompletedTask;

        protected virtual Task ShowSlotomaniaUpdateAvailableOnPossibleUpdate() => Task.CompletedTask;

        protected virtual Task ShowSlotomaniaUpdateAvailableOnForceUpdate() => ShowLoginScreenAfter("the client version is no longer supported");

        protected virtual Task WaitForMaintenanceFinished() => Task.CompletedTask;

        protected async Task RetryLoginOnMaintenanceError()
        {
            Log.Warn("The server is in maintenance; login runs again once it ends.");
            await WaitForMaintenanceFinished();
            await ProcessLoginScreenMode(Mode);
        }

        protected async Task ShowContactSupportOnLoginRestricted()
        {
            Log.Warn("Login is restricted for this user; asking the player to contact support.");
            await ShowContactSupport(new PopupTextDescriptor("", string.Format(AppResources.Popups_loginRestricted, "\r\n"), ""));
            ShowLoginScreen(false);
        }

        protected async Task ShowErrorPopupOnSocialNetworkError()
        {
            Log.Warn("The social network failed; telling the player.");
            await this.CreateAndShowPopup<GenericPopupResult, AbstractNode>(OverlayFactory, () => UIFactory.CreateAndInitialize<SocialNetworkProblemPopup>());
            ShowLoginScreen(false);
        }

        protected Task ShowLoginScreenOnUserCancelledSocialLogin() => ShowLoginScreenAfter("the player cancelled the network login");

        protected async Task ShowUserBannedPopup()
        {
            Log.Warn("The user is banned; asking the player to contact support.");
            await ShowContactSupport(null);
            ShowLoginScreen(false);
        }

        protected Task ShowLoginScreenOnRecoverableError() => ShowLoginScreenAfter("login failed");

        private Task ShowContactSupport(PopupTextDescriptor texts) =>
            _commandProxy.Execute("ServicePopups", "ContactSupport", new ContactSupportBusCommandParams(ViewContext, texts));

        private Task ShowLoginScreenAfter(string reason)
        {
            Log.Warn($"Showing the login screen: {reason}.");
            ShowLoginScreen(false);
            return Task.CompletedTask;
        }
    }
}
