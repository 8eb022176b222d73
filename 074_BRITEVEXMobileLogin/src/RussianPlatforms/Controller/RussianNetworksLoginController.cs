/*
 * Runs the login step for a build that offers Standalone, OneConnect, Mailru, Odnoklassniki and
 * Vkontakte sign-in, on top of the shared MobileLoginController behaviour. Login happens in two
 * phases. In the user-choice phase, a login-screen button or a stored pending or target mode opens
 * that network's own login controller. On success, this controller completes with a
 * RequiresSilentLoginToUserServiceLoginResult holding the chosen LoginMode and a Choose*
 * LoginScreenMode. When ProcessLoginScreenMode later receives that Choose* mode, the silent phase
 * runs: it authenticates through the legacy flow with the matching network flow and finishes in
 * OnLoggedIn. The login-screen field is shared by the show, remove, stop and dispose paths, and
 * its button handlers are detached in OnStop.
 */
using System;
using System.Threading.Tasks;
using Core.Utils;
using OneConnect.Exceptions;
using SF.Common.Controllers;
using SF.Common.Controllers.Extensions;
using SF.Common.Env;
using SF.Common.Logging;
using SF.Common.Social;
using SF.Common.SocialNetwork;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Social;
using BRITEVEX.Social.User;
using BRITEVEX.Social.OneConnect.Model;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.AdWords;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Arena;
using BRITEVEX.Authentication.Flow;
using BRITEVEX.Authentication.Legacy.Flow;
using BRITEVEX.Authentication.Mailru.Flow;
using BRITEVEX.Authentication.Odnoklassniki.Flow;
using BRITEVEX.Authentication.OneConnect.Flow;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Authentication.Vkontakte.Flow;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Contracts.OneConnect.Controller;
using BRITEVEX.Contracts.Segments;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Contracts.SocialNetwork;
using SM.Login.API.Controller;
using SM.Login.API.Model;
using SM.Login.Controller;
using BRITEVEX.Mobile.Login.Controller;
using BRITEVEX.Mobile.Login.Model;
using BRITEVEX.Mobile.Login.Platforms.View;
using BRITEVEX.Mobile.SocialLogin.Controller;
using BRITEVEX.Mobile.SocialLogin.Model;
using BRITEVEX.Mobile.SocialLogin.Mailru.Analytics;
using BRITEVEX.Mobile.SocialLogin.Mailru.Controller;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Analytics;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Controller;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Analytics;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Controller;
using BRITEVEX.Network.RequestConveyors;
using BRITEVEX.Shared.Analytics;
using BRITEVEX.Shared.ApplicationLoading;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Shared.Analytics.Events;
using BRITEVEX.Shared.OneConnect.Controller;
using BRITEVEX.Shared.OneConnect.Model;
using BRITEVEX.Shared.Settings;
using SocialNetwork.Features;
using Monosyne.Components;
using Monosyne.Ext;
using XLog;

namespace BRITEVEX.Mobile.Login.RussianPlatforms.Controller
{
    public class RussianNetworksLoginController : MobileLoginController
    {
        /// <summary>
        /// Tag set as the Source of each Mailru, Odnoklassniki and Vkontakte login controller, and
        /// passed to their started, success and decline analytics events.
        /// </summary>
        private const string Source = "startup";
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RussianNetworksLoginController));
        /// <summary>
        /// Used only when ShowLoginScreen is called without a spinner. The inherited OverlayFactory
        /// is used otherwise, and for the overlays shown while a button-triggered login runs.
        /// </summary>
        private readonly IOverlayFactory _invisibleOverlayFactory;
        private readonly Navigator _navigator;
        private readonly IFeaturesFromDynamicConfigProvider _clientFeatureProvider;
        /// <summary>
        /// Every user-server authentication in this controller goes through this flow's
        /// Authenticate, with one of the flows below passed in as the network-specific step.
        /// </summary>
        private readonly ILegacyAuthenticationFlow _legacyAuthenticationFlow;
        private readonly IStandaloneAuthenticationFlow _standaloneAuthenticationFlow;
        private readonly IOneConnectAuthenticationFlow _oneConnectAuthenticationFlow;
        private readonly IOdnoklassnikiAuthenticationFlow _odnoklassnikiAuthenticationFlow;
        private readonly IMailruAuthenticationFlow _mailruAuthenticationFlow;
        private readonly IVkontakteAuthenticationFlow _vkontakteAuthenticationFlow;
        private readonly SessionCredentialProvider _sessionCredentialProvider;
        private readonly ISocialNetworkProfileProvider _profileProvider;
        private readonly ISocialNetworkSettings _socialNetworkSettings;
        private readonly ISocialNetworkCacheInitializer _socialCacheInitializer;
        /// <summary>
        /// Created on the first ShowLoginScreen that completes. It stays null if screen creation
        /// did not complete, which is why each use of it checks for null first.
        /// </summary>
        private LoginScreenWithOneConnect _loginScreenWithOneConnect;


        /// <summary>
        /// Shared services go to the base constructor. The Russian-network flows, the profile
        /// provider, the social settings, the navigator and the cache initializer are kept only by
        /// this class.
        /// </summary>
        public RussianNetworksLoginController(
                SF.Common.View.UIFactory uiFactory,
                SF.Common.UI.ViewContext.ViewContext.Factory viewContextFactory,
                SF.Common.View.IOverlayFactory overlayFactory,
                IControllerFactory controllerFactory,
                CommandFactory commandFactory,
                SlotomaniaGame game,
                IApplicationMarketplace applicationMarketplace,
                IAppSettings settings,
                AdWordsTracker adWordsTracker,
                IExecutionStrategies executionStrategies,
                SlotomaniaAnalytics analytics,
                MaintenanceErrorHandlerWaiter maintenanceErrorHandlerWaiter,
                EventStreamingInitializer eventStreamingInitializer,
                SessionTrackingService sessionTrackingService,
                Lazy<IGamerSettings> gamerSettings,
                ISocialNetworkProfileMutator profileMutator,
                ISocialNetworkProfileProvider profileProvider,
                ApplicationLoadingEventAggregator appLoadingEventAggregator,
                Navigator navigator,
                OneConnectSettings oneConnectSettings,
                ISocialNetworkSettings socialNetworkSettings,
                InvisibleOverlayFactory invisibleOverlayFactory, 
                IFeaturesFromDynamicConfigProvider clientFeatureProvider,
                IOneConnectProfileProvider oneConnectProfileProvider,
                ILegacyAuthenticationFlow legacyAuthenticationFlow,
                IStandaloneAuthenticationFlow standaloneAuthenticationFlow,
                IOneConnectAuthenticationFlow oneConnectAuthenticationFlow,
                IOdnoklassnikiAuthenticationFlow odnoklassnikiAuthenticationFlow,
                IMailruAuthenticationFlow mailruAuthenticationFlow,
                IVkontakteAuthenticationFlow vkontakteAuthenticationFlow,
                SessionCredentialProvider sessionCredentialProvider,
                ISocialNetworkCacheInitializer socialNetworkCacheInitializer) : 
                        base(uiFactory, 
                                viewContextFactory, 
                                overlayFactory, 
                                controllerFactory, 
                                commandFactory, 
                                game, 
                                applicationMarketplace, 
                                settings, 
                                adWordsTracker, 
                                executionStrategies,
                                analytics, 
                                maintenanceErrorHandlerWaiter, 
                                eventStreamingInitializer, 
                                sessionTrackingService,
                                appLoadingEventAggregator, 
                                gamerSettings, 
                                profileMutator, 
                                oneConnectSettings)
        {
            _profileProvider = profileProvider;
            _socialNetworkSettings = socialNetworkSettings;
            _invisibleOverlayFactory = invisibleOverlayFactory;
            _navigator = navigator;
            _clientFeatureProvider = clientFeatureProvider;
            _legacyAuthenticationFlow = legacyAuthenticationFlow;
            _standaloneAuthenticationFlow = standaloneAuthenticationFlow;
            _oneConnectAuthenticationFlow = oneConnectAuthenticationFlow;
            _odnoklassnikiAuthenticationFlow = odnoklassnikiAuthenticationFlow;
            _mailruAuthenticationFlow = mailruAuthenticationFlow;
            _vkontakteAuthenticationFlow = vkontakteAuthenticationFlow;
            _sessionCredentialProvider = sessionCredentialProvider;
            _socialCacheInitializer = socialNetworkCacheInitializer;
        }

        /// <summary>
        /// Detaches all five button handlers so that clicks on the screen no longer start logins
        /// once the controller is stopped. The null check covers a screen that was never created or
        /// whose creation did not complete.
        /// </summary>
        protected override void OnStop()
        {
            if (_loginScreenWithOneConnect != null)
            {
                _loginScreenWithOneConnect.StandaloneClicked -= OnStandaloneClicked;
                _loginScreenWithOneConnect.OneConnectClicked -= OnOneConnectClicked;
                _loginScreenWithOneConnect.MailruClicked -= OnMailruClicked;
                _loginScreenWithOneConnect.OdnoklassnikiClicked -= OnOdnoklassnikiClicked;
                _loginScreenWithOneConnect.VkontakteClicked -= OnVkontakteClicked;
            }
            base.OnStop();
        }

        /// <summary>
        /// Disposes the login screen when there is one, then the ViewContext, and only then the
        /// base resources.
        /// </summary>
        protected override void OnDispose()
        {
            _loginScreenWithOneConnect.DisposeIfNotNull();
            ViewContext.Dispose();
            base.OnDispose();
        }

        /// <summary>
        /// Handles the modes carried by CompleteWithReloginRequirement results. Each Choose* mode
        /// puts the splash screen up and runs that network's silent login through
        /// LoginExecStrategy. Any other mode falls back to the base handling. For example, after a
        /// successful Mailru pick the result carries ChooseMailru, so this path shows the splash
        /// and calls SilentLoginWithChosenMailru.
        /// </summary>
        protected override async Task ProcessLoginScreenMode(LoginScreenMode mode)
        {
            switch (mode)
            {
                case LoginScreenMode.ChooseOneConnect:
                    _navigator.ApplicationSplashScreenController.ShowSplashScreen();
                    await LoginExecStrategy.Run(SilentLoginWithChosenOneConnect);
                    break;
                case LoginScreenMode.ChooseStandalone:
                    _navigator.ApplicationSplashScreenController.ShowSplashScreen();
                    await LoginExecStrategy.Run(SilentLoginWithChosenStandalone);
                    break;
                case LoginScreenMode.ChooseMailru:
                    _navigator.ApplicationSplashScreenController.ShowSplashScreen();
                    await LoginExecStrategy.Run(SilentLoginWithChosenMailru);
                    break;
                case LoginScreenMode.ChooseOdnoklassniki:
                    _navigator.ApplicationSplashScreenController.ShowSplashScreen();
                    await LoginExecStrategy.Run(SilentLoginWithChosenOdnoklassniki);
                    break;
                case LoginScreenMode.ChooseVkontakte:
                    _navigator.ApplicationSplashScreenController.ShowSplashScreen();
                    await LoginExecStrategy.Run(SilentLoginWithChosenVkontakte);
                    break;
                default:
                    await base.ProcessLoginScreenMode(mode);
                    break;
            }
        }

        /// <summary>
        /// The flag is true when settings hold a pending login mode whose Id differs from None's,
        /// or when TargetLoginMode is not None. Otherwise it is false. The flag is sent as the
        /// string "True" or "False" inside an event tagged with the "loading" funnel.
        /// </summary>
        protected override void TrackInitialUserLoginModeSelectionEvent()
        {
            var hasStoredLoginMode = _socialNetworkSettings.PendingLoginMode.Value != LoginMode.None.Id
                || TargetLoginMode != LoginMode.None;
            _analytics.LogEvent(_analytics.CreateEventBuilder(ES.InitialUserLoginModeSelectionEvent(hasStoredLoginMode.ToString())).ApplyFunnel("loading").Build());
        }

        /// <summary>
        /// Case order sets priority. A pending Mailru, Odnoklassniki or Vkontakte mode stored in
        /// settings is matched first by Id. After that come TargetLoginMode checks for those three,
        /// then OneConnect (only if the dynamic-config feature is on), then Standalone, and finally
        /// the base. Example: pending is Odnoklassniki while TargetLoginMode is Vkontakte, so the
        /// Odnoklassniki user-choice login runs.
        /// </summary>
        protected override async Task ProcessLoginScreenModeNormal()
        {
            switch (_socialNetworkSettings.PendingLoginMode.Value)
            {
                case var lm when lm == LoginMode.Mailru.Id:
                    Log.Info(LogCategory.Social, "Restore pending login to Mailru.");
                    await LoginExecStrategy.Run(LoginToMailruWithUserChoice);
                    break;
                case var lm when lm == LoginMode.Odnoklassniki.Id:
                    Log.Info(LogCategory.Social, "Restore pending login to Odnoklassniki.");
                    await LoginExecStrategy.Run(LoginToOdnoklassnikiWithUserChoice);
                    break;
                case var lm when lm == LoginMode.Vkontakte.Id:
                    Log.Info(LogCategory.Social, "Restore pending login to Vkontakte.");
                    await LoginExecStrategy.Run(LoginToVkontakteWithUserChoice);
                    break;
                // From here the pattern variable is ignored and only TargetLoginMode is tested.
                // These cases therefore apply to any pending value not matched above, including a
                // pending Standalone or OneConnect Id.
                case var lm when TargetLoginMode == LoginMode.Mailru:
                    await LoginExecStrategy.Run(LoginToMailruWithUserChoice);
                    break;
                case var lm when TargetLoginMode == LoginMode.Odnoklassniki:
                    await LoginExecStrategy.Run(LoginToOdnoklassnikiWithUserChoice);
                    break;
                case var lm when TargetLoginMode == LoginMode.Vkontakte:
                    await LoginExecStrategy.Run(LoginToVkontakteWithUserChoice);
                    break;
                // With the OneConnect feature off, a OneConnect target skips this case. The
                // Standalone test then fails too, so control reaches the base handling.
                case var lm when _clientFeatureProvider.IsFeatureEnabled(FeaturesFromDynamicConfig.OneConnect)
                    && TargetLoginMode == LoginMode.OneConnect:
                    await LoginExecStrategy.Run(LoginToOneConnectWithUserChoice);
                    break;
                case var lm when TargetLoginMode == LoginMode.Standalone:
                    await LoginExecStrategy.Run(LoginToStandaloneWithUserChoice);
                    break;
                default:
                    await base.ProcessLoginScreenModeNormal();
                    break;
            }
        }


        /// <summary>
        /// Builds and shows the screen only when the field is null; once the field is set, the call
        /// does nothing. showSpinner chooses the visible or the invisible overlay factory used
        /// while the screen is created. Because the method is async void, callers cannot await it:
        /// the screen appears, handlers attach and the splash hides only after creation finishes.
        /// </summary>
        protected override async void ShowLoginScreen(bool showSpinner = false)
        {
            if (_loginScreenWithOneConnect == null)
            {
                var overlayFactory = showSpinner ? OverlayFactory : _invisibleOverlayFactory;
                _loginScreenWithOneConnect = await CreateLoginScreen(overlayFactory);
                // Null means creation did not complete (see CreateLoginScreen). No handlers are
                // attached, nothing is added to the Canvas and the splash screen stays visible.
                if (_loginScreenWithOneConnect == null)
                {
                    return;
                }
                _loginScreenWithOneConnect.StandaloneClicked += OnStandaloneClicked;
                _loginScreenWithOneConnect.OneConnectClicked += OnOneConnectClicked;
                _loginScreenWithOneConnect.MailruClicked += OnMailruClicked;
                _loginScreenWithOneConnect.OdnoklassnikiClicked += OnOdnoklassnikiClicked;
                _loginScreenWithOneConnect.VkontakteClicked += OnVkontakteClicked;
                // The screen is added to the Canvas before the splash is hidden and the
                // login-screen analytics event is logged.
                Canvas.AddChild(_loginScreenWithOneConnect);
                _navigator.ApplicationSplashScreenController.HideSplashScreen();
                _analytics.LogEvent(LoadingEvents.LoginScreenEvent());
            }
        }

        /// <summary>
        /// Removing the screen first brings the splash screen back, so the splash covers the rest
        /// of CompleteLogin.
        /// </summary>
        protected override Task OnLoggedIn(GameSession session)
        {
            RemoveLoginScreen();

            return CompleteLogin(session);
        }

        /// <summary>
        /// Credentials come entirely from the injected provider, based on the given session.
        /// </summary>
        protected override SessionCredential GetSessionCredential(IGameSession session)
        {
            return _sessionCredentialProvider.GetSessionCredential(session);
        }

        /// <summary>
        /// Only login modes with a social profile do extra work. They copy the provider's current
        /// network profile into the social settings, then return the task that initializes the
        /// social cache from that same profile. Every other mode returns an already completed task.
        /// </summary>
        protected override Task OnLoginComplete(IGameSession session)
        {
            if (session.LoginMode.HasSocialProfile)
            {
                _socialNetworkSettings.Update(_profileProvider.NetworkProfile);
                Log.Trace(LogCategory.Social,  "Some of the russian networks has permissions. But they are disabled and not used for the user for now.");
                return _socialCacheInitializer.Initialize(_profileProvider.NetworkProfile);
            }
            return TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Creates and initializes the screen through the controller's Create helper with the given
        /// overlay factory. A result that did not complete becomes null, so callers need only a
        /// null check. ConfigureAwait(true) resumes on the captured context before the result is
        /// used by UI code.
        /// </summary>
        private async Task<LoginScreenWithOneConnect> CreateLoginScreen(SF.Common.View.IOverlayFactory overlayFactory)
        {
            var result = await this.Create<LoginScreenWithOneConnect>(overlayFactory, UIFactory.CreateAndInitialize<LoginScreenWithOneConnect>).ConfigureAwait(true);
            return result.IsCompleted ? result.Result : null;
        }

        /// <summary>
        /// Button handlers are async void because they are event handlers. Each one keeps an
        /// overlay over the ViewContext for the whole login attempt; the using block disposes it
        /// when the run finishes or throws. The Standalone button is reported with the "later"
        /// button event.
        /// </summary>
        private async void OnStandaloneClicked()
        {
            Log.Info(LogCategory.Social | LogCategory.Event, "User selected Standalone login.");
            using (OverlayFactory.Show(ViewContext))
            {
                _analytics.LogEvent(LoadingEvents.ALoginScreenButtonLaterEvent());
                await LoginExecStrategy.Run(LoginToStandaloneWithUserChoice);
            }
        }

        /// <summary>
        /// Same pattern as the Standalone handler, but it logs the OneConnect button event and
        /// starts the OneConnect user-choice step.
        /// </summary>
        private async void OnOneConnectClicked()
        {
            Log.Info(LogCategory.Social | LogCategory.Event, "User selected OneConnect login.");
            using (OverlayFactory.Show(ViewContext))
            {
                _analytics.LogEvent(LoadingEvents.ALoginScreenButtonOneConnectEvent());
                await LoginExecStrategy.Run(LoginToOneConnectWithUserChoice);
            }
        }

        /// <summary>
        /// Same pattern, but it logs the Mailru button event and starts the Mailru user-choice
        /// step.
        /// </summary>
        private async void OnMailruClicked()
        {
            Log.Info(LogCategory.Social | LogCategory.Event, "User selected Mailru login.");
            using (OverlayFactory.Show(ViewContext))
            {
                _analytics.LogEvent(LoadingEvents.ALoginScreenButtonMailruEvent());
                await LoginExecStrategy.Run(LoginToMailruWithUserChoice);
            }
        }

        /// <summary>
        /// Same pattern, but it logs the Odnoklassniki button event and starts the Odnoklassniki
        /// user-choice step.
        /// </summary>
        private async void OnOdnoklassnikiClicked()
        {
            Log.Info(LogCategory.Social | LogCategory.Event, "User selected Odnoklassniki login.");
            using (OverlayFactory.Show(ViewContext))
            {
                _analytics.LogEvent(LoadingEvents.ALoginScreenButtonOdnoklassnikiEvent());
                await LoginExecStrategy.Run(LoginToOdnoklassnikiWithUserChoice);
            }
        }

        /// <summary>
        /// Same pattern, but it logs the Vkontakte button event and starts the Vkontakte
        /// user-choice step.
        /// </summary>
        private async void OnVkontakteClicked()
        {
            Log.Info(LogCategory.Social | LogCategory.Event, "User selected Vkontakte login.");
            using (OverlayFactory.Show(ViewContext))
            {
                _analytics.LogEvent(LoadingEvents.ALoginScreenButtonVkontakteEvent());
                await LoginExecStrategy.Run(LoginToVkontakteWithUserChoice);
            }
        }

        /// <summary>
        /// Standalone has no network UI to run. It completes at once with ChooseStandalone, and the
        /// real authentication happens later in SilentLoginWithChosenStandalone.
        /// </summary>
        private Task LoginToStandaloneWithUserChoice()
        {
            Log.Info(LogCategory.Social | LogCategory.Event, "User selected Standalone login.");
            Log.Info(LogCategory.Social, "Login to Standalone with new user.");
            CompleteWithReloginRequirement(new RequiresSilentLoginToUserServiceLoginResult(this, LoginMode.Standalone, LoginScreenMode.ChooseStandalone));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Runs OneConnectLoginController as a child controller, with an empty setup callback, and
        /// waits for its OneConnectUserInfo. A completed, non-null result ends this controller with
        /// ChooseOneConnect and that user info attached. A result that did not complete, or a null
        /// user, shows the login screen again.
        /// </summary>
        private async Task LoginToOneConnectWithUserChoice()
        {
            var r = await this.CreateAndAddController<OneConnectLoginController, OneConnectUserInfo>(_controllerFactory, OverlayFactory, c => { }).ConfigureAwait(true);
            // This controller may have been stopped while the child ran. Returning here avoids
            // touching the screen or completing a controller that is no longer alive.
            if (!IsControllerAlive)
            {
                return;
            }
            if (r.IsCompleted && r.Result != null)
            {
                Log.Info(LogCategory.Social, "Login to OneConnect with new user.");
                CompleteWithReloginRequirement(new RequiresSilentLoginToUserServiceLoginResult(
                    this,
                    LoginMode.OneConnect,
                    LoginScreenMode.ChooseOneConnect) { OneConnectUserInfo = r.Result });
            }
            else
            {
                ShowLoginScreen();
            }
        }

        private async Task LoginToMailruWithUserChoice()
        {
            // The Mailru controller is built with CreateEx and given the "startup" Source before
            // it runs. The returned SocialNetworkUser then decides between completing with
            // ChooseMailru and showing the login screen again.
            var r = await this.CreateAndAddController<MailruLoginController, SocialNetworkUser>(_controllerFactory, OverlayFactory, cf => cf.CreateEx<MailruLoginController>(), c =>
            {
                c.Source = Source;
            }).ConfigureAwait(true);
            // Same liveness guard as the OneConnect path: nothing else happens if the controller
            // has stopped during the child login.
            if (!IsControllerAlive)
            {
                return;
            }
            if (r.IsCompleted && r.Result != null)
            {
                Log.Info(LogCategory.Social, "Login to Mailru with new user.");
                CompleteWithReloginRequirement(new RequiresSilentLoginToUserServiceLoginResult(
                    this,
                    LoginMode.Mailru,
                    LoginScreenMode.ChooseMailru)
                { SocialNetworkUser = r.Result });
            }
            else
            {
                ShowLoginScreen();
            }
        }

        private async Task LoginToOdnoklassnikiWithUserChoice()
        {
            // Same pattern as the Mailru path, using OdnoklassnikiLoginController,
            // LoginMode.Odnoklassniki and ChooseOdnoklassniki.
            var r = await this.CreateAndAddController<OdnoklassnikiLoginController, SocialNetworkUser>(_controllerFactory, OverlayFactory, cf => cf.CreateEx<OdnoklassnikiLoginController>(), c =>
            {
                c.Source = Source;
            }).ConfigureAwait(true);
            if (!IsControllerAlive)
            {
                return;
            }
            if (r.IsCompleted && r.Result != null)
            {
                Log.Info(LogCategory.Social, "Login to Odnoklassniki with new user.");
                CompleteWithReloginRequirement(new RequiresSilentLoginToUserServiceLoginResult(
                    this,
                    LoginMode.Odnoklassniki,
                    LoginScreenMode.ChooseOdnoklassniki)
                { SocialNetworkUser = r.Result });
            }
            else
            {
                ShowLoginScreen();
            }
        }

        private async Task LoginToVkontakteWithUserChoice()
        {
            // Same pattern as the Mailru path, using VkontakteLoginController, LoginMode.Vkontakte
            // and ChooseVkontakte.
            var r = await this.CreateAndAddController<VkontakteLoginController, SocialNetworkUser>(_controllerFactory, OverlayFactory, cf => cf.CreateEx<VkontakteLoginController>(), c =>
            {
                c.Source = Source;
            }).ConfigureAwait(true);
            if (!IsControllerAlive)
            {
                return;
            }
            if (r.IsCompleted && r.Result != null)
            {
                Log.Info(LogCategory.Social, "Login to Vkontakte with new user.");
                CompleteWithReloginRequirement(new RequiresSilentLoginToUserServiceLoginResult(
                    this,
                    LoginMode.Vkontakte,
                    LoginScreenMode.ChooseVkontakte)
                { SocialNetworkUser = r.Result });
            }
            else
            {
                ShowLoginScreen();
            }
        }

        /// <summary>
        /// Silent step for Standalone, run from ProcessLoginScreenMode once ChooseStandalone comes
        /// back. It takes no user data.
        /// </summary>
        private Task SilentLoginWithChosenStandalone()
        {
            Log.Info(LogCategory.Social, "Silent login to Standalone with user.");

            return LoginToUserServerWithStandalone();
        }

        /// <summary>
        /// Passes the inherited OneConnectUser to the OneConnect user-server login.
        /// </summary>
        private Task SilentLoginWithChosenOneConnect()
        {
            Log.Info(LogCategory.Social, "Silent login to OneConnect with user.");

            return LoginToUserServerWithOneConnect(OneConnectUser);
        }

        /// <summary>
        /// Passes the inherited SocialNetworkUser. The Odnoklassniki and Vkontakte silent steps
        /// read the same property.
        /// </summary>
        private Task SilentLoginWithChosenMailru()
        {
            Log.Info(LogCategory.Social, "Silent login to Mailru with user.");

            return LoginToUserServerWithMailru(SocialNetworkUser);
        }

        private Task SilentLoginWithChosenOdnoklassniki()
        {
            Log.Info(LogCategory.Social, "Silent login to Odnoklassniki with user.");

            return LoginToUserServerWithOdnoklassniki(SocialNetworkUser);
        }

        private Task SilentLoginWithChosenVkontakte()
        {
            Log.Info(LogCategory.Social, "Silent login to Vkontakte with user.");

            return LoginToUserServerWithVkontakte(SocialNetworkUser);
        }

        /// <summary>
        /// Clears the pending login mode before authenticating. A later
        /// ProcessLoginScreenModeNormal then finds no stored pending Mailru, Odnoklassniki or
        /// Vkontakte mode to restore. A failed Authenticate throws out of this method before
        /// OnLoggedIn runs.
        /// </summary>
        private async Task LoginToUserServerWithStandalone()
        {
            _socialNetworkSettings.PendingLoginMode.Value = LoginMode.None.Id;
            var session = await _legacyAuthenticationFlow.Authenticate(_standaloneAuthenticationFlow, StopToken);
            await OnLoggedIn(session);
        }

        /// <summary>
        /// OneConnectException is logged as a warning and rethrown unchanged, so LoginExecStrategy
        /// still sees the failure. Other exception types propagate without the warning.
        /// </summary>
        protected override async Task LoginToUserServerWithOneConnect(OneConnectUserInfo userInfo)
        {
            GameSession session;
            try
            {
                session = await _legacyAuthenticationFlow.Authenticate(_oneConnectAuthenticationFlow, StopToken);
            }
            catch (OneConnectException ex)
            {
                Log.Warn(LogCategory.Social, "Unable to login to OneConnect.", ex);
                throw;
            }
            await OnLoggedIn(session);
        }

        /// <summary>
        /// Analytics follow a fixed order: started before Authenticate, success only after it
        /// returns, and decline only on SocialNetworkException, which is then rethrown. Any other
        /// exception propagates with no decline event. OnLoggedIn runs only after a successful
        /// authentication.
        /// </summary>
        private async Task LoginToUserServerWithMailru(SocialNetworkUser socialNetworkUser)
        {
            GameSession session;
            try
            {
                _analytics.LogEvent(MailruLoginEvents.LoginScreenStartedEvent(Source));
                session = await _legacyAuthenticationFlow.Authenticate(_mailruAuthenticationFlow, StopToken);
                _analytics.LogEvent(MailruLoginEvents.LoginScreenSuccessEvent(Source));
            }
            catch (SocialNetworkException ex)
            {
                Log.Warn(LogCategory.Social, "Unable to login to Mailru.", ex);
                _analytics.LogEvent(MailruLoginEvents.LoginScreenDeclineEvent(Source));
                throw;
            }
            await OnLoggedIn(session);
        }

        /// <summary>
        /// Same started, success and decline sequence as the Mailru path, using the Odnoklassniki
        /// flow and events.
        /// </summary>
        private async Task LoginToUserServerWithOdnoklassniki(SocialNetworkUser socialNetworkUser)
        {
            GameSession session;
            try
            {
                _analytics.LogEvent(OdnoklassnikiLoginEvents.LoginScreenStartedEvent(Source));
                session = await _legacyAuthenticationFlow.Authenticate(_odnoklassnikiAuthenticationFlow, StopToken);
                _analytics.LogEvent(OdnoklassnikiLoginEvents.LoginScreenSuccessEvent(Source));
            }
            catch (SocialNetworkException ex)
            {
                Log.Warn(LogCategory.Social, "Unable to login to Odnoklassniki.", ex);
                _analytics.LogEvent(OdnoklassnikiLoginEvents.LoginScreenDeclineEvent(Source));
                throw;
            }
            await OnLoggedIn(session);
        }

        /// <summary>
        /// Same started, success and decline sequence as the Mailru path, using the Vkontakte flow
        /// and events.
        /// </summary>
        private async Task LoginToUserServerWithVkontakte(SocialNetworkUser socialNetworkUser)
        {
            GameSession session;
            try
            {
                _analytics.LogEvent(VkontakteLoginEvents.LoginScreenStartedEvent(Source));
                session = await _legacyAuthenticationFlow.Authenticate(_vkontakteAuthenticationFlow, StopToken);
                _analytics.LogEvent(VkontakteLoginEvents.LoginScreenSuccessEvent(Source));
            }
            catch (SocialNetworkException ex)
            {
                Log.Warn(LogCategory.Social, "Unable to login to Vkontakte.", ex);
                _analytics.LogEvent(VkontakteLoginEvents.LoginScreenDeclineEvent(Source));
                throw;
            }
            await OnLoggedIn(session);
        }

        /// <summary>
        /// The splash screen goes up before the login screen leaves the Canvas, so the splash is
        /// already showing when the screen is removed. Nothing happens if no screen was ever
        /// created.
        /// </summary>
        private void RemoveLoginScreen()
        {
            if (_loginScreenWithOneConnect != null)
            {
                _navigator.ApplicationSplashScreenController.ShowSplashScreen();
                Canvas.RemoveChild(_loginScreenWithOneConnect);
            }
        }

        /// <summary>
        /// Every user-choice path ends here. The screen is removed first, then the controller
        /// completes with the result carrying the LoginMode and the Choose* mode for the silent
        /// phase.
        /// </summary>
        private void CompleteWithReloginRequirement(RequiresSilentLoginToUserServiceLoginResult loginResult)
        {
            RemoveLoginScreen();
            Complete(loginResult);
        }
    }
}
