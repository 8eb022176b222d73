/*
 * Supplies the feature name "PowerUp" and builds the root controller in the given view context;
 * the base class receives the orchestrator and the thread environment. The root controller creates
 * the power-up controllers later, per Initialize message, not here.
 */
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.PowerUp.Controller;
using SF.Common.UI;


namespace BRITEVEX.PowerUp.Registration
{
    public class PowerUpModuleStarter :
        FeatureModuleStarterBase
    {
        public PowerUpModuleStarter(IModulesOrchestrator modulesOrchestrator,
            IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName
        {
            get { return "PowerUp"; }
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<PowerUpRootController>(null)
                .WithContext(viewContext)
                .Build();
        }
     
    }
}
