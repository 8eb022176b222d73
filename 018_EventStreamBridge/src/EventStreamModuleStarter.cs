/*
 * Starts the "EventStreamBridge" feature module through FeatureModuleStarterBase, which supplies
 * the controller factory. BuildRootController creates the EventStreamRootController that builds
 * the bridge's child controllers, and it ignores the view context.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;
using EventStreamBridge.Controller;

namespace EventStreamBridge
{
    public class EventStreamModuleStarter : FeatureModuleStarterBase
    {
        protected override string FeatureName => "EventStreamBridge";

        public EventStreamModuleStarter(IModulesOrchestrator modulesOrchestrator,
            IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory,
            SF.Common.UI.IViewContext viewContext)
        {
            return controllerFactory.CreateEx<EventStreamRootController>().Build();
        }
    }
}
