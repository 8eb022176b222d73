/*
 * Supplies the shared feature-starter base with the feature's name and its root controller. The
 * base is given the modules orchestrator and the thread environment and calls these overrides.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.TimeMachine.Controller;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.TimeMachine.Registration
{
    /// <summary>
    /// Starts the time machine controller in each signed-in session.
    /// </summary>
    public class TimeMachineModuleStarter : FeatureModuleStarterBase
    {
        public TimeMachineModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "TimeMachine";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The controller is made through the factory's builder so that it is bound to the view
            // context the base hands in.
            return controllerFactory.CreateEx<TimeMachineController>().WithContext(viewContext).Build();
        }
    }
}
