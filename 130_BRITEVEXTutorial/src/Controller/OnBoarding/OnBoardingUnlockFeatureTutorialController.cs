/*
 * Shows the view for the "UnlockFeature" tutorial, choosing which feature to display from the
 * user's current level. InitStepActivator asks the checker for the feature to show at that level.
 * It then builds the view on a background thread with that feature cast to an integer state and
 * adds it to the context view, which makes the view the step activator. ProcessStepAction performs
 * no action for any step.
 */
using System.Threading.Tasks;
using EventBus;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming;
using BRITEVEX.Contracts.Segments;
using BRITEVEX.Contracts.UserInfo;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.View;
using BRITEVEX.Tutorial.View.OnBoarding;
using XLog;
using Core.Utils;

namespace BRITEVEX.Tutorial.Controller.OnBoarding
{
    public class OnBoardingUnlockFeatureTutorialController : FeatureTutorialControllerBase
    {
        private readonly IUnlockFeatureChecker _featuresService;
        private readonly IUserInfoProvider _userInfo;

        public override string Type => "UnlockFeature";
        protected override Logger Log 
            => LogManager.Default.GetLogger("OnBoardingUnlockFeatureTutorialController");

        public OnBoardingUnlockFeatureTutorialController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ITutorialService tutorialService,
            IRemoteAssetsHandler assetsHandler,
            ICommandFactory commandFactory,
            IEventBusPublisher eventBusPublisher,
            SlotomaniaAnalytics analytics,
            IUnlockFeatureChecker featuresService,
            IUserInfoProvider userInfo)
            : base(uiFactory, overlayFactory, tutorialService, assetsHandler, commandFactory,
                eventBusPublisher, analytics)
        {
            _featuresService = featuresService;
            _userInfo = userInfo;
        }

        protected override async Task<ITutorialStepActivator> InitStepActivator()
        {
            // The feature is chosen once, from the level read at this moment, before the view is
            // built.
            var unlockFeature = _featuresService.GetUnlockFeatureToShow(_userInfo.UserLevel);
            // View creation runs through TryOnBackgroundThread with StopToken. The returned result
            // reports cancellation through IsCancelled.
            var result = await AsyncOps.TryOnBackgroundThread(
                () => UIFactory
                    .CreateAndInitialize<OnBoardingUnlockFeatureView>()
                    .WithState((int) unlockFeature),
                StopToken);
            
            // On stop or cancellation, an error is logged under the feature and resources
            // categories and the empty activator is returned. result.Result is not read in that
            // case.
            if (!IsControllerAlive || result.IsCancelled)
            {
                Log.Error(LogCategory.Feature | LogCategory.Resources, "failed to create resources");
                return EmptyTutorialStepActivator.Instance;
            }

            var view = result.Result;
            // Reached only when creation was not cancelled. The view is attached to the context
            // view before being returned as the activator.
            ViewContext.View.AddChild(view);

            return view;
        }

        protected override void ProcessStepAction(TutorialStepModel stepData)
        {
        }
    }
}
