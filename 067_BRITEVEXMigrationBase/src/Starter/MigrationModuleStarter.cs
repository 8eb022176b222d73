/*
 * Starts the migration feature module by tying it to the Migration segmentation feature under the
 * name "Migration". It builds MigrationRootController through the controller factory as the
 * module's root controller.
 */
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Migration.Base.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;
using SF.Common.UI;

namespace BRITEVEX.Migration.Base.Starter
{
    public class MigrationModuleStarter : FeatureModuleStarterBase
    {
        public MigrationModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeatureString> FeaturesString { get; } = new[] {GameFeatureString.Migration};
        protected override string FeatureName { get; } = "Migration";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory,
            IViewContext viewContext)
        {
            // The viewContext argument is not passed on; the controller takes its view context
            // from the arena SceneInitialized event instead.
            return controllerFactory.CreateEx<MigrationRootController>().Build();
        }
    }
}
