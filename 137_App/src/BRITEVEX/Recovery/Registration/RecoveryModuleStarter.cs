/*
 * Gives the base starter the feature name and the root controller to build, bound to the view
 * context the base passes in.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Recovery.Controller;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Recovery.Registration
{
    /// <summary>
    /// Starts the recovery root controller in each signed-in session.
    /// </summary>
    public class RecoveryModuleStarter : FeatureModuleStarterBase
    {
        public RecoveryModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "Recovery";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // RecoveryModule registers the controller as externally owned, so the container does
            // not dispose it.
            return controllerFactory.CreateEx<RecoveryRootController>().WithContext(viewContext).Build();
        }
    }
}
