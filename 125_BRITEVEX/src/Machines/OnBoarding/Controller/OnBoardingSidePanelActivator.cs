/*
 * Decides whether the onboarding progress panel may appear in the left sidebar and, when it may,
 * builds its controller. The panel is enabled only when the player's segment has the
 * OnBoardingProgressBar feature and the tutorial command reports the onboarding tutorial as
 * available; otherwise the result is false.
 */
using System.Threading.Tasks;
using Autofac;
using EventBus;
using SF.Common.View.CanvasFactory;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LeftSideBar;
using Monosyne.Scene.V3;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Tutorial.Api.Command;

namespace BRITEVEX.Machines.OnBoarding.Controller
{
    public class OnBoardingSidePanelActivator : PanelActivationController
    {
        private readonly ICommandFactory _cmdFactory;

        public OnBoardingSidePanelActivator(
            ICanvasFactoryProvider factoryProvider,
            IEventBusSubscriber eventBusSubscriber,
            IFeatureProvider featureProvider,
            ICommandFactory cmdFactory,
            ModulesOrchestrator orchestrator) : base(factoryProvider, eventBusSubscriber, featureProvider, orchestrator)
        {
            _cmdFactory = cmdFactory;
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override Task<bool> IsEnabled()
        {
            if (FeatureProvider.IsSegmentIdEnabled(GameFeature.OnBoardingProgressBar))
            {
                // The feature check runs first, so the tutorial command is queried only for
                // segments that have the feature.
                return Task.FromResult(_cmdFactory.Get<IIsTutorialAvailableCommand>().Execute("OnBoardingProgress"));
            }
            
            return Task.FromResult(false);
        }
        protected override GameFeature Feature => GameFeature.OnBoardingProgressBar;
        protected override GameFeatureString FeatureString => GameFeatureString.None;
        protected override LeftPanelType Type => LeftPanelType.OnBoarding;

        protected override LeftPanelFeatureController CreatePanelController(ContainerNode leftPanelCanvas)
        {
            // Resolves the controller factory from the orchestrator's component context and builds
            // an OnBoardingPanelController bound to the request's view context and the given
            // left-panel canvas.
            return Orchestrator.ComponentContext.Resolve<IControllerFactory>()
                .CreateEx<OnBoardingPanelController>()
                .WithContext(Request.ViewContext)
                .WithCanvas(leftPanelCanvas)
                .Build();
        }
    }
}
