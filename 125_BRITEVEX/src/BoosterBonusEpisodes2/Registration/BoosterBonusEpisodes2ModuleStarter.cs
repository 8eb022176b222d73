/*
 * Plugs the feature into the module orchestrator under the name "Episodes2BoosterBonusGame" and
 * declares no game features. When the base class asks for a root controller, it builds an
 * Episodes2BoosterBonusRootController synchronously through the controller factory, bound to the
 * supplied view context; that root then waits for start requests on the event bus.
 */
using System.Collections.Generic;
using Autofac;
using Core.Utils;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.BoosterBonusEpisodes2.Controllers;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.BoosterBonusEpisodes2.Registration
{
    public class BoosterBonusEpisodes2ModuleStarter : FeatureModuleStarterBase
    {
        public override IEnumerable<GameFeature> Features => Array<GameFeature>.Empty;
        protected override string FeatureName => "Episodes2BoosterBonusGame";

        public BoosterBonusEpisodes2ModuleStarter(
            IModulesOrchestrator modulesOrchestrator,
            IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory,
            IViewContext viewContext)
        {
            return controllerFactory.CreateEx<Episodes2BoosterBonusRootController>()
                .WithContext(viewContext).Build();
        }
    }
}
