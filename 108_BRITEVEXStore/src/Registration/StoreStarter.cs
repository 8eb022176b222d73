/*
 * Starts the store feature module: it reports no feature strings and builds the store root
 * controller, bound to the given view context, as the module's root.
 */
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;
using Autofac;
using Core.Utils;

namespace BRITEVEX.Store.Registration
{
    public class StoreStarter : FeatureModuleStarterBase
    {
        public StoreStarter(ModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeatureString> FeaturesString
        {
            get
            {
                // Returns an empty sequence, so this starter declares no features.
                return Array<GameFeatureString>.Empty;
            }
        }

        protected override string FeatureName => "StoreStarter";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The module registers this controller as externally owned, so the container does not
            // dispose it; its subscriptions are released through its own dispose path.
            return controllerFactory.CreateEx<StoreRootController>().WithContext(viewContext).Build();
        }
    }
}
