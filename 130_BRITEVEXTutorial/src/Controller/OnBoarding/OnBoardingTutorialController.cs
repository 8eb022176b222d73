/*
 * Drives the main onboarding tutorial. It starts the ftue analytics funnel, shows the onboarding
 * popup view, and maps each step position to an action: collecting the welcome bonus, collecting a
 * special bonus, or launching the lobby game. OnStart may first lower the real balance by the
 * welcome bonus, then prepares the tutorial under an overlay. InitStepActivator builds the view,
 * picks the short or default scenario from the step count, and wires the view's events. The
 * welcome bonus is collected by the player's click or by a timer started when the bonus appears.
 * Step results go back through StepActionActivated and StepCompleted.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Notifications;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Games.API.Command.OpenGameCancelReasons;
using BRITEVEX.Games.API.GameIcon;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Navigation.Events;
using BRITEVEX.Tutorial.Api.Dto.DigitalCamp;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.View;
using BRITEVEX.Tutorial.View.OnBoarding;
using BRITEVEX.WelcomeBonus.API.Model;
using XLog;
using BRITEVEX.CommonViews.Contracts;

namespace BRITEVEX.Tutorial.Controller.OnBoarding
{
    public class OnBoardingTutorialController : FeatureTutorialControllerBase
    {
        /// <summary>
        /// A tutorial with exactly this many steps uses the short scenario, where position 2
        /// launches the machine instead of collecting the special bonus.
        /// </summary>
        private const int ShortTutorialStepsLength = 2;
        /// <summary>
        /// Delay given to GameTimer before the welcome bonus is collected automatically without a
        /// click.
        /// </summary>
        private const int WelcomeBonusAutoCollectDelay = 20000;
        
        private readonly IBalanceUpdater _balanceUpdater;
        private readonly IGamerSettings _gamerSettings;
        private readonly IWelcomeBonusSettings _welcomeBonusSettings;
        private readonly IGameIconViewModelBuilder _gameIconViewModelBuilder;
        private readonly IAllowNotificationsTrigger _allowNotificationsTrigger;
        private readonly IPushService _pushService;
        private readonly IFeatureProvider _featureProvider;
        private readonly IBalance _balance;
        private readonly IGamesProvider _gamesProvider;

        private OnBoardingTutorialView _tutorialView;
        private GameTimer _welcomeBonusAutoCollectTimer;
        private OnBoardingTutorialScenario _tutorialScenario;

        protected override Logger Log => LogManager.Default.GetLogger("OnBoardingTutorialController");

        public override bool HasFastInitialization => true;
        public override string Type => "OnBoarding";
        protected IPushService PushService => _pushService;

        public OnBoardingTutorialController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ITutorialService tutorialService,
            IRemoteAssetsHandler assetsHandler,
            ICommandFactory commandFactory,
            IBalanceUpdater balanceUpdater,
            IGamerSettings gamerSettings,
            IWelcomeBonusSettings welcomeBonusSettings,
            IEventBusPublisher eventBusPublisher,
            IGameIconViewModelBuilder gameIconViewModelBuilder,
            IAllowNotificationsTrigger allowNotificationsTrigger,
            IPushService pushService,
            SlotomaniaAnalytics analytics,
            IFeatureProvider featureProvider,
            IBalance balance,
            IGamesProvider gamesProvider
        ) : base(uiFactory, overlayFactory, tutorialService, assetsHandler, commandFactory, eventBusPublisher, analytics)
        {
            _balanceUpdater = balanceUpdater;
            _gamerSettings = gamerSettings;
            _welcomeBonusSettings = welcomeBonusSettings;
            _gameIconViewModelBuilder = gameIconViewModelBuilder;
            _allowNotificationsTrigger = allowNotificationsTrigger;
            _pushService = pushService;
            _featureProvider = featureProvider;
            _balance = balance;
            _gamesProvider = gamesProvider;
        }

        protected override async void OnStart()
        {           
            Analytics.LogEventForce(
                Analytics.CreateEventBuilder(ES.Event("ONBOARDING_START"))
                    .StartFunnel("ftue")
                    .Build());

            // The real balance is set to the old balance minus the bonus, then
            // SetRealBalanceSilent receives the old balance and the bonus. For example, with 1000
            // and a bonus of 200 the first call sets 800. CollectWelcomeBonus later flies coins
            // and calls DecreaseDelta for the same value under the same flag.
            if (_welcomeBonusSettings.NeedDecreaseBalance)
            {
                double welcomeBonusValue = _welcomeBonusSettings.GetWelcomeBonusValue();
                
                double oldRealBalance = _balance.RealBalance;
                _balance.SetRealBalance(oldRealBalance - welcomeBonusValue);
                _balance.SetRealBalanceSilent(oldRealBalance, welcomeBonusValue);
            }

            // The overlay stays up until PrepareAndStartTutorial completes, then the using block
            // disposes it.
            using (OverlayFactory.Show(ViewContext))
            {
                await PrepareAndStartTutorial();
            }
        }
        
        protected override void OnDispose()
        {
            base.OnDispose();
            
            // Stops the auto-collect timer and unhooks it, so it cannot fire after disposal when
            // the bonus was never collected.
            DestroyWelcomeBonusAutoCollectTimer();
        }

        protected override async Task<ITutorialStepActivator> InitStepActivator()
        {
            Analytics.LogEventForce(
                Analytics.CreateEventBuilder(ES.Event("ONBOARDING_VIEW_CREATING"))
                    .ApplyFunnel("ftue")
                    .Build());
            
            _tutorialView = await UIFactory
                .CreateAndInitializeAsync<OnBoardingTutorialView>(StopToken);

            // If the controller stopped during loading or creation returned null, no scenario is
            // set and no view events are wired.
            if (!IsControllerAlive || _tutorialView == null)
                return EmptyTutorialStepActivator.Instance;
            
            // The push prompt is enabled only when the push service is supported and the segment
            // has the push notifications feature on.
            var pushSupport = _pushService.IsSupported && _featureProvider.IsSegmentIdEnabled(GameFeature.PushNotifications);
            // Example: two steps give Short. Three or four steps give Default.
            _tutorialScenario = Steps.Length == ShortTutorialStepsLength 
                ? OnBoardingTutorialScenario.Short 
                : OnBoardingTutorialScenario.Default;
            
            _tutorialView.SetTutorialScenario(_tutorialScenario);
            _tutorialView.WithPushNotificationsSupport(pushSupport);
            _tutorialView.StepActivatedAndCompleted += OnStepActivatedAndCompleted;
            _tutorialView.PushNotificationClicked += OnPushNotificationClicked;
            _tutorialView.WelcomeBonusShown += OnWelcomeBonusShown;
            
            // The view is shown as a popup with the tutorial showing behavior before being
            // returned as the step activator.
            this.ShowPopup(_tutorialView, showingBehavior: SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.TutorialShowingBehavior());
            
            return _tutorialView;
        }

        private void OnWelcomeBonusShown()
        {
            // Runs once. From here on, either a click or the timer triggers collection.
            _tutorialView.WelcomeBonusShown -= OnWelcomeBonusShown;
            _tutorialView.CollectWelcomeBonusClicked += StartWelcomeBonusCollectAction;

            InitWelcomeBonusAutoCollectTimer();
        }

        private void InitWelcomeBonusAutoCollectTimer()
        {
            // The timer is driven by the view's FramePulse.
            _welcomeBonusAutoCollectTimer = new GameTimer(WelcomeBonusAutoCollectDelay, _tutorialView.FramePulse);
            _welcomeBonusAutoCollectTimer.Elapsed += StartWelcomeBonusCollectAction;
            _welcomeBonusAutoCollectTimer.Start();
        }

        private void DestroyWelcomeBonusAutoCollectTimer()
        {
            if (_welcomeBonusAutoCollectTimer != null)
            {
                _welcomeBonusAutoCollectTimer.Elapsed -= StartWelcomeBonusCollectAction;
                _welcomeBonusAutoCollectTimer.Stop();
                _welcomeBonusAutoCollectTimer = null;
            }
        }

        private void StartWelcomeBonusCollectAction()
        {
            // Unhooking the click and destroying the timer first means whichever trigger fires
            // second finds no handler left to call.
            _tutorialView.CollectWelcomeBonusClicked -= StartWelcomeBonusCollectAction;

            DestroyWelcomeBonusAutoCollectTimer();
            
            var welcomeBonusValue = _welcomeBonusSettings.GetWelcomeBonusValue();
            
            // When IsInsignificant holds for the bonus, the step finishes without the collect
            // animation and a separate analytics event is logged.
            if (welcomeBonusValue.IsInsignificant())
            {
                Analytics.LogEvent(ES.Event("ONBOARDING_FINISH_STEP_WITHOUT_WELCOME_BONUS_COLLECT"));
                _tutorialView.FinishStepWithoutWelcomeBonusCollect();
            }
            else
                _tutorialView.ShowWelcomeBonusCollectAnimation(welcomeBonusValue);
        }

        private async void OnStepActivatedAndCompleted(TutorialStepModel step)
        {
            // Unsubscribes itself first, so only the first raise of this event is handled.
            _tutorialView.StepActivatedAndCompleted -= OnStepActivatedAndCompleted;
                
            await StepActionActivated(step);
            
            // The controller may stop while the step action runs, and completion is then skipped.
            if (!IsControllerAlive)
                return;
            
            await StepCompleted(step);
        }

        protected override void ProcessStepAction(TutorialStepModel stepData)
        {
            switch (stepData.Position)
            {
                case 1: // Welcome bonus step
                    CollectWelcomeBonus();
                    break;
                // In the short scenario, position 2 launches the machine. In the default scenario
                // it collects the special bonus, and position 4 launches the machine. Position 3
                // and any other position do nothing here.
                case 2:
                    if (_tutorialScenario == OnBoardingTutorialScenario.Short)
                        EnterTheMachine();
                    else
                        CollectSpecialBonus();
                    break;
                case 3:
                    break;
                case 4: // Optional scenario, click on machine
                    EnterTheMachine();
                    break;
                default:
                    break;
            }
        }

        private void EnterTheMachine()
        {
            Analytics.LogEventForce(
                Analytics.CreateEventBuilder(ES.Event("ONBOARDING_TAPPED_ON_MACHINE_ICON_ACTION"))
                    .ApplyFunnel("ftue")
                    .Build());
            
            // pull lobby icon
            var lobbyModel = _gamesProvider.GamesRepository
                .GetGameModelsByType("lobby")
                .FirstOrDefault();
            
            // Without a lobby game model the launch is skipped, although the tap event has already
            // been logged.
            if (lobbyModel == null)
                return;

            var lobbyIconModel = _gameIconViewModelBuilder.Build(lobbyModel);
            // The launch request bubbles up from this controller as a LaunchGameEvent tagged with
            // the onboarding tutorial source.
            DispatchBubblingEvent(new LaunchGameEvent(
                lobbyIconModel, GameLaunchSource.TutorialOnboarding));
        }

        private void CollectWelcomeBonus()
        {
            Analytics.LogEventForce(
                Analytics.CreateEventBuilder(ES.Event("ONBOARDING_COLLECT_WELCOME_BONUS_ACTION"))
                    .ApplyFunnel("ftue")
                    .Build());
            
            // This uses the same flag as OnStart. The coin fly animation starts from the current
            // real balance, and DecreaseDelta receives the bonus value and 500.
            if (_welcomeBonusSettings.NeedDecreaseBalance)
            {
                var welcomeBonusValue = _welcomeBonusSettings.GetWelcomeBonusValue();
                var coinsFlyParameters = new CoinsFlyFixedAnimationParameters(
                    _tutorialView.CoinsContainer, welcomeBonusValue, _balance.RealBalance);
                CommandFactory.Get<IShowCoinsFlyFixedAnimationCommand>().Execute(coinsFlyParameters);

                _balanceUpdater.DecreaseDelta(welcomeBonusValue, 500);
            }

            // Set whether or not the balance was adjusted.
            _gamerSettings.HasSeenWelcomeScreen.Value = true;
        }

        private void CollectSpecialBonus()
        {
            Analytics.LogEvent(
                Analytics.CreateEventBuilder(ES.Event("ONBOARDING_COLLECT_SPECIAL_BONUS_ACTION"))
                    .Build());
            
            // The special bonus is requested by publishing a simple event on the user bonuses
            // channel.
            EventBusPublisher.PublishSimple("BRITEVEX.Shared:UserBonuses", "CollectSpecialBonus");
        }

        /// <summary>
        /// A Yes answer awaits CheckTrigger with a forced permission status reset. Any other answer
        /// skips it. Either way the step is then activated and completed, with an alive check after
        /// each await.
        /// </summary>
        protected virtual async void OnPushNotificationClicked(TutorialStepModel step, YesNoPopupResult result)
        {
            SendPushNotificationStepAnalytics(result);
            
            if (result == YesNoPopupResult.Yes)
            {
                await _allowNotificationsTrigger.CheckTrigger(this, 
                    AllowNotificationsSource.InTutorial, forceResetPermissionStatus: true);
                
                if (!IsControllerAlive)
                    return;
            }

            await StepActionActivated(step);
            
            if (!IsControllerAlive)
                return;
            
            await StepCompleted(step);
        }

        protected void SendPushNotificationStepAnalytics(YesNoPopupResult result)
        {
            // Results other than Yes or No log nothing.
            if (result == YesNoPopupResult.Yes)
            {
                Analytics.LogEvent(
                    Analytics.CreateEventBuilder(ES.Event("ONBOARDING_NOTIFICATION_PERMISSION_ACCEPTED"))
                        .Build());
            }
            else if (result == YesNoPopupResult.No)
            {
                Analytics.LogEvent(
                    Analytics.CreateEventBuilder(ES.Event("ONBOARDING_NOTIFICATION_PERMISSION_DECLINED"))
                        .Build());
            }
        }
    }
}
