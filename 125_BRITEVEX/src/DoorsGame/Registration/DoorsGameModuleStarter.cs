/*
 * Plugs the doors game into the module orchestrator under the feature name "DoorsGame" and the
 * single feature GameFeature.DoorsGame. It also supplies the root controller the feature starts
 * from.
 */
using Monosyne.Threading;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.DoorsGame.Command;
using BRITEVEX.DoorsGame.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using System.Collections.Generic;
using SF.Common.Controllers.Infra;

namespace BRITEVEX.DoorsGame.Registration
{
    public class DoorsGameModuleStarter : FeatureModuleStarterBase
    {
        protected override string FeatureName => "DoorsGame";
        public override IEnumerable<GameFeature> Features => new[] { GameFeature.DoorsGame };

        public DoorsGameModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The root controller is created through the controller factory and bound to the given
            // view context before Build returns it.
            return controllerFactory.CreateEx<DoorsGameRootController>().WithContext(viewContext).Build();
        }
    }
}
