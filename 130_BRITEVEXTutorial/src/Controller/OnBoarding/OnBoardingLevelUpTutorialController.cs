/*
 * Shows an overlay view for the "OnBoardingLevelUp" tutorial and takes it down once the player
 * clicks collect on the level-up popup. The constructor subscribes to the collect action
 * immediately, so a click before the view exists is still recorded in _levelUpPopupWasClosed.
 * InitStepActivator creates the view, attaches it to the context view and returns it as the step
 * activator. ProcessStepAction then hides the tutorial if the click already happened. HideTutorial
 * plays the hide animation before RemoveTutorial drops the subscription and detaches the view,
 * while OnStop removes without animating.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.View;
using BRITEVEX.Tutorial.View.OnBoarding;
using XLog;
using Monosyne.Ext;
using Monosyne.Components;
using BRITEVEX.Analytics;

namespace BRITEVEX.Tutorial.Controller.OnBoarding
{
    public class OnBoardingLevelUpTutorialController : FeatureTutorialControllerBase
    {
        /// <summary>
        /// Created in the constructor and disposed in RemoveTutorial, which runs both after hiding
        /// and on stop.
        /// </summary>
        private readonly IDisposable _levelUpPopupCollectClickedSubscription;
        
        private OnBoardingLevelUpTutorialView _tutorialView;
        /// <summary>
        /// Set by the collect click. It lets a click that arrives before the step is processed
        /// still hide the tutorial later.
        /// </summary>
        private bool _levelUpPopupWasClosed;
        
        public override bool HasFastInitialization => true;
        public override string Type => "OnBoardingLevelUp";
        
        protected override Logger Log => LogManager.Default.GetLogger("OnBoardingLevelUpTutorialController");
        
        public OnBoardingLevelUpTutorialController(
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ITutorialService tutorialService,
            IRemoteAssetsHandler assetsHandler,
            CommandFactory commandFactory,
            IEventBusPublisher eventBusPublisher, 
            SlotomaniaAnalytics analytics,
            IEventBusSubscriber eventBusSubscriber
        ) : base(uiFactory, overlayFactory, tutorialService, assetsHandler, commandFactory, eventBusPublisher, analytics)
        {
            _levelUpPopupCollectClickedSubscription = eventBusSubscriber
                .SubscribeSimple(
                    "BRITEVEX.Machines:LevelUp",
                    "LevelUpPopupCollectAction",
                    OnLevelUpPopupCollectClicked);
        }

        protected override async Task<ITutorialStepActivator> InitStepActivator()
        {
            var tutorialView = await UIFactory.CreateAndInitializeAsync<OnBoardingLevelUpTutorialView>(StopToken);
            // The controller may have stopped while the view loaded. In that case the unattached
            // view is disposed and the empty activator is returned instead.
            if (!IsControllerAlive)
            {
                tutorialView.DisposeIfNotNull();
                return EmptyTutorialStepActivator.Instance;
            }

            _tutorialView = tutorialView;
            
            ViewContext.View.AddChild(_tutorialView);
            
            return _tutorialView;
        }

        protected override void ProcessStepAction(TutorialStepModel stepData)
        {
            if (_levelUpPopupWasClosed)
                HideTutorial();
        }
        
        private void OnLevelUpPopupCollectClicked()
        {
            _levelUpPopupWasClosed = true;
            
            HideTutorial();
        }

        /// <summary>
        /// This method is async void, so callers do not wait for the animation. With no view yet,
        /// for example when the click came before creation, removal happens at once.
        /// </summary>
        protected async void HideTutorial()
        {
            if (_tutorialView != null)
            {
                await _tutorialView.ShowHideAnimation();
                // The controller can stop during the animation. OnStop has then already run
                // RemoveTutorial, so this path returns without removing again.
                if (!IsControllerAlive)
                    return;
            }

            RemoveTutorial();
        }

        private void RemoveTutorial()
        {
            _levelUpPopupCollectClickedSubscription.DisposeIfNotNull();
            
            if (_tutorialView != null)
            {
                _tutorialView.Remove();
                ViewContext.View.RemoveChild(_tutorialView, ComponentRemoveMode.PreservePacking);
            }
        }

        protected override void OnStop()
        {
            // Removal runs before base.OnStop, and no hide animation is played on this path.
            RemoveTutorial();
            
            base.OnStop();
        }
    }
}
