using Monosyne.Threading;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.PuzzleCardGame.Bootstrap
{
    /// <summary>
    /// Starts the puzzle card game's feature root in the signed-in session. Like 094's recovery starter it names no
    /// feature: the registrator and the widget check the players' hero game features themselves.
    /// </summary>
    public class PuzzleCardGameFeatureModuleStarter : FeatureModuleStarterBase
    {
        public PuzzleCardGameFeatureModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "PuzzleCardGameHeroes";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<PuzzleCardGameFeatureController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
