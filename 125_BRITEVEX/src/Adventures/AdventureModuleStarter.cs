/*
 * Starts the Adventures feature module. The base class receives the modules orchestrator and the
 * thread environment, and this subclass supplies the feature it answers for, its name and the
 * controller it builds as its root.
 */
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Segmentation.API;
using System.Collections.Generic;
using BRITEVEX.Adventures.Controller.Machines.Controller;
using Monosyne.Threading;
using SF.Common.UI;
using Autofac;

namespace BRITEVEX.Adventures
{
    public class AdventureModuleStarter : FeatureModuleStarterBase
    {
        public AdventureModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) 
                : base(modulesOrchestrator, threadEnvironment)
        { }

        public override IEnumerable<GameFeature> Features => new[] { GameFeature.Adventures2019 };

        protected override string FeatureName { get; } = "Adventures";

        protected override SF.Common.Controllers.Infra.ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The factory builds an AdventureModuleRootController with no extra parameters, and
            // the view context is not passed on here.
            return controllerFactory
                       .CreateEx<AdventureModuleRootController>()
                       .Build();
        }
    }
}
