/*
 * Starts the stories missions feature under the modules orchestrator. It declares the Stories game
 * feature string and the feature name. When the base class asks, it builds the root controller
 * bound to the given view context.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.StoriesMissions.Controller;

namespace BRITEVEX.StoriesMissions.Registration
{
    public class StoriesMissionsModuleStarter : FeatureModuleStarterBase
    {
        public StoriesMissionsModuleStarter(
            IModulesOrchestrator modulesOrchestrator,
            IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeatureString> FeaturesString
        {
            // A new one-element array is created on every read.
            get { return new[] {GameFeatureString.Stories}; }
        }

        protected override string FeatureName => "StoriesMissions";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<StoriesMissionsRootController>().WithContext(viewContext).Build();
        }
    }
}
