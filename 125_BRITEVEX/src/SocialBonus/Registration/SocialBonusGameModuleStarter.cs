/*
 * Starts the social bonus feature as an orchestrated module. The base starter receives the
 * orchestrator and thread environment, and this class supplies the feature name and builds the
 * root controller inside the given view context.
 */
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SocialBonus.Controller;
using Monosyne.Threading;

namespace BRITEVEX.SocialBonus.Registration
{
    public class SocialBonusGameModuleStarter : FeatureModuleStarterBase
    {
        public SocialBonusGameModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            :base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// The feature name is the class name itself, so renaming the class changes it.
        /// </summary>
        protected override string FeatureName => nameof(SocialBonusGameModuleStarter);

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<SocialBonusGameRootController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
