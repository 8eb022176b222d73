/*
 * Hands the base starter the feature's name and a builder for its root controller, a
 * ContributiveBonusController bound to the view context that the base supplies.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ContributiveBonus.Implementations;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.ContributiveBonus.Registration
{
    /// <summary>
    /// Starts the contributive bonus's controller in each signed-in session.
    /// </summary>
    public class ContributiveBonusModuleStarter : FeatureModuleStarterBase
    {
        public ContributiveBonusModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => ContributiveBonusConstants.FeatureName;

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The factory builds the controller so the container fills in its dependencies;
            // because the module registers it externally owned, the container does not dispose it.
            return controllerFactory.CreateEx<ContributiveBonusController>().WithContext(viewContext).Build();
        }
    }
}
