/*
 * Runs the cards crafting tutorial. It supplies a fresh SlotoCardsCraftingStepActivator, and when
 * a step's action fires it opens a feature-info video controller with the crafting video URL from
 * the collectibles settings, then reports that step as completed through the base StepCompleted.
 */
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Analytics;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using EventBus;
using BRITEVEX.Shared.Collectibles.Settings;
using BRITEVEX.Shared.FeatureInfoVideo.Controller;
using BRITEVEX.ServerPublisher.ContentUrlLoadHelper;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.View;
using BRITEVEX.Tutorial.View.SlotoCardsCrafting;
using XLog;

namespace BRITEVEX.Tutorial.Controller.SlotoCards
{
    public class SlotoCardsCraftingTutorialController : FeatureTutorialControllerBase
    {
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Read once at construction from the collectibles settings.
        /// </summary>
        private readonly string _videoUrl;

        public SlotoCardsCraftingTutorialController(UIFactory uiFactory,
                                                    IOverlayFactory overlayFactory,
                                                    ITutorialService tutorialService,
                                                    IRemoteAssetsHandler assetsHandler,
                                                    CommandFactory commandFactory,
                                                    IEventBusPublisher eventBusPublisher,
                                                    IControllerFactory controllerFactory,
                                                    SlotomaniaAnalytics analytics,
                                                    CollectiblesSettings collectiblesSettings)
            : base(uiFactory, overlayFactory, tutorialService, assetsHandler, commandFactory, eventBusPublisher, analytics)
        {
            _controllerFactory = controllerFactory;
            _videoUrl = collectiblesSettings.CraftingVideoUrl;
        }

        /// <summary>
        /// Same string the tutorial controller factory uses to build this class.
        /// </summary>
        public override string Type => "SlotoCardsCrafting";

        protected override Logger Log => LogManager.Default.GetLogger("SlotoCardsCraftingTutorialController");

        /// <summary>
        /// Always a new, non-empty activator, so the base class goes on to subscribe and activate a
        /// step.
        /// </summary>
        protected override Task<ITutorialStepActivator> InitStepActivator()
        {
            return Task.FromResult<ITutorialStepActivator>(new SlotoCardsCraftingStepActivator());
        }

        /// <summary>
        /// Because this override returns void, the base StepActionActivated does not wait for it
        /// and goes on to Proceed once the first await here yields.
        /// </summary>
        protected override async void ProcessStepAction(TutorialStepModel stepData)
        {
            // The initializer sets the video URL on the new video controller before it is added.
            await this.CreateAndAddController<FeatureInfoVideoController, Unit>(_controllerFactory, null, c => { c.VideoUrl = _videoUrl; });
            // Completion is reported once the video controller has been created and added.
            await StepCompleted(stepData);
        }
    }
}
