/*
 * Registers the Pachinko feature with the modules orchestrator through FeatureModuleStarterBase,
 * passing the orchestrator and thread environment on to the base constructor. It reports exactly
 * one feature, PachinkoFeatures.Pachinko, under the name "Pachinko", and supplies the feature's
 * root controller through BuildRootController.
 */
using System.Collections.Generic;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Pachinko.Controller;
using BRITEVEX.Segmentation.API;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Pachinko.Trigger
{
    public class PachinkoModuleStarter : FeatureModuleStarterBase
    {
        public PachinkoModuleStarter(IModulesOrchestrator modulesOrchestrator, 
            Monosyne.Threading.IThreadEnvironment threadEnvironment) 
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeature> Features => new[] {PachinkoFeatures.Pachinko};

        protected override string FeatureName => "Pachinko";

        /// <summary>
        /// The controller factory creates a PachinkoRootController, binds it to the given view
        /// context and builds it; that built controller becomes the module's root.
        /// </summary>
        protected override ControllerBase BuildRootController(AutofacExtensions.Factories.IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<PachinkoRootController>().WithContext(viewContext).Build();
        }
    }
}
