using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CoinsFlyAnimation.Controller;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.CoinsFlyAnimation.Registration
{
    /// <summary>
    /// Starts the coin fly animation controller in each signed-in session, where it answers the animation requests on
    /// "BRITEVEX.Arena:Coins".
    /// </summary>
    public class CoinsFlyAnimationModuleStarter : FeatureModuleStarterBase
    {
        public CoinsFlyAnimationModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "CoinsFlyAnimation";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<CoinsFlyFixedAnimationController>().WithContext(viewContext).Build();
        }
    }
}
