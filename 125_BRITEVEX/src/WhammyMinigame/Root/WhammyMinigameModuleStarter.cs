/*
 * Declares the Whammy minigame feature module to the orchestrator base class. It lists no enum
 * features and one string feature, and it gives a fixed feature name. Its root controller is the
 * monitoring root controller, bound to the given view context.
 */
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;

namespace BRITEVEX.WhammyMinigame.Root
{
    public class WhammyMinigameModuleStarter : FeatureModuleStarterBase
    {
        public WhammyMinigameModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// Returns a new empty list on every read; the module names its feature through
        /// FeaturesString instead.
        /// </summary>
        public override IEnumerable<GameFeature> Features => new List<GameFeature>();

        public override IEnumerable<GameFeatureString> FeaturesString => new []{GameFeatureString.WhammyMinigame};

        protected override string FeatureName => "WhammyMinigame";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory,
            IViewContext viewContext)
        {
            return controllerFactory.CreateEx<WhammyMinigameMonitoringRootController>().WithContext(viewContext)
                .Build();
        }
    }
}
