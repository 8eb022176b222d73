/*
 * Hooks the bonus-game start answer into the modules orchestrator: the base starter, given the
 * orchestrator and thread environment, builds its root controller through BuildRootController.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.BonusGame.Registration
{
    /// <summary>
    /// Starts the answer to the bonus game starts' registration in each signed-in session.
    /// </summary>
    public class BonusGameStartRegistrationStarter : FeatureModuleStarterBase
    {
        public BonusGameStartRegistrationStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// The name the base starter uses for this feature.
        /// </summary>
        protected override string FeatureName => "BonusGameStartRegistration";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The factory builds the controller with the view context attached; the module
            // registers it as externally owned, so the container does not dispose of it.
            return controllerFactory.CreateEx<BonusGameStartRegistrationController>().WithContext(viewContext).Build();
        }
    }
}
