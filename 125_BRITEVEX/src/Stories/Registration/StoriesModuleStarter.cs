/*
 * Starts the Stories feature for the modules orchestrator. It reports the Stories game feature
 * under the name "Stories" and builds StoriesRootController, with the given view context, as the
 * feature's root controller.
 */
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using JetBrains.Annotations;
using Monosyne.Threading;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Stories.Controller;

namespace BRITEVEX.Stories.Registration
{
    public class StoriesModuleStarter : FeatureModuleStarterBase
    {
        public StoriesModuleStarter (
            [NotNull] IModulesOrchestrator modulesOrchestrator,
            [NotNull] IThreadEnvironment threadEnvironment)
        : base(modulesOrchestrator, threadEnvironment)
        {
            
        }

        public override IEnumerable<GameFeatureString> FeaturesString => new[] {GameFeatureString.Stories};

        protected override string FeatureName => "Stories";
        
        /// <summary>
        /// Creates the root controller through the controller factory's builder, attaching the view
        /// context before Build returns it.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return
                controllerFactory
                    .CreateEx<StoriesRootController>()
                    .WithContext(viewContext)
                    .Build();
        }
    }
}
