/*
 * Plugs the cashback feature into the modules orchestrator through FeatureModuleStarterBase,
 * handing it the feature's name and supplying the root controller through BuildRootController.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Cashback.Controller;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Cashback.Registration
{
    /// <summary>
    /// Starts the cashback feature's root controller in each signed-in session.
    /// </summary>
    public class CashbackModuleStarter : FeatureModuleStarterBase
    {
        public CashbackModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "Cashback";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The root controller is created through the given factory and bound to the given view
            // context before it is returned.
            return controllerFactory.CreateEx<CashbackRootController>().WithContext(viewContext).Build();
        }
    }
}
