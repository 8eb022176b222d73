/*
 * Supplies FeatureModuleStarterBase with the feature's name and a way to build its root
 * controller. That controller is a SlotoCardsBingoController made by the controller factory and
 * bound to the view context the base class hands in.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SlotoCardsBingo.Bootstrap.Controller;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsBingo.Bootstrap
{
    /// <summary>
    /// Starts the bingo feature's controller in each signed-in session.
    /// </summary>
    public class SlotoCardsBingoStarter : FeatureModuleStarterBase
    {
        public SlotoCardsBingoStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "SlotoCardsBingo";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The controller is built on the given view context, so its views are shown there.
            return controllerFactory.CreateEx<SlotoCardsBingoController>().WithContext(viewContext).Build();
        }
    }
}
