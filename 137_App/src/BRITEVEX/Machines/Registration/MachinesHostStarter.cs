/*
 * Builds the lobby's machines host as the root controller of a feature module: the base starter,
 * given the orchestrator and thread environment, asks for the root controller, which is a
 * MachinesHostController created through the controller factory and bound to the given view
 * context.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Machines.Registration
{
    /// <summary>Starts the lobby's machines host in each signed-in session (it needs no game feature).</summary>
    public class MachinesHostStarter : FeatureModuleStarterBase
    {
        public MachinesHostStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "Machines";

        /// <summary>
        /// The controller comes from the factory, so its constructor dependencies are resolved from
        /// the container, where MachinesHostModule registers MachinesHostController as externally
        /// owned.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext) =>
            controllerFactory.CreateEx<MachinesHostController>().WithContext(viewContext).Build();
    }
}
