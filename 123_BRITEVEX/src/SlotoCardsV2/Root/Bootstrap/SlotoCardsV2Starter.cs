/*
 * Starts the SlotoCardsV2 feature module through the orchestrator base class. It names the feature
 * by string and builds the module's root controller for a view context.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Root.Presenter;

namespace BRITEVEX.SlotoCardsV2.Root.Bootstrap
{
    public class SlotoCardsV2Starter : FeatureModuleStarterBase
    {
        public SlotoCardsV2Starter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// The enum-based feature list is empty, and the module is listed through FeaturesString
        /// instead.
        /// </summary>
        public override IEnumerable<GameFeature> Features => new List<GameFeature>();

        public override IEnumerable<GameFeatureString> FeaturesString => new[] { GameFeatureString.SlotoCardsV2 };
            
        protected override string FeatureName => "SlotoCardsV2";

        /// <summary>
        /// Creates the root controller through the factory and binds it to the given view context
        /// before building it.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<SlotoCardsV2Controller>().WithContext(viewContext).Build();
        }
    }
}
