// Starts the progress map's root controller in the signed-in session, on the view context the orchestrator gives.
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.ProgressMap.Controller;
using BRITEVEX.Segmentation.API;
using Core.Utils;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.ProgressMap.Registration
{
    /// <summary>
    /// Gives its base the feature's name, an empty feature list and a way to build the root
    /// controller; both constructor arguments go to the base unchanged.
    /// </summary>
    public class MapModuleStarter : FeatureModuleStarterBase
    {
        public MapModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// Declares no game feature; every read returns the same empty sequence.
        /// </summary>
        public override IEnumerable<GameFeature> Features { get; } = Array<GameFeature>.Empty;

        protected override string FeatureName => "ProgressMap";

        /// <summary>
        /// Builds MapRootController bound to the view context passed in.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext) =>
            controllerFactory.CreateEx<MapRootController>().WithContext(viewContext).Build();
    }
}
