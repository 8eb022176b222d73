/*
 * Registers the multilanguage feature with the module orchestrator under the onboarding feature
 * string, and builds its root controller bound to the given view context.
 */
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.MultiLanguage.Starter.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;

namespace BRITEVEX.MultiLanguage.Starter
{
    public class MultilanguageModuleStarter : FeatureModuleStarterBase
    {
        public override IEnumerable<GameFeatureString> FeaturesString => new[]
        {
            GameFeatureString.MultilanguageOnboarding
        };

        protected override string FeatureName => "Multilanguage";

        public MultilanguageModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }
        
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // CreateEx and WithContext attach the view context before Build returns the
            // MultilanguageRootController as this feature's root.
            return controllerFactory.CreateEx<MultilanguageRootController>().WithContext(viewContext).Build();
        }
    }
}
