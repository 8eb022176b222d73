/*
 * Registers the Level Rush feature with the module-starter base class. It reports exactly one game
 * feature and a display name. It overrides the hook that builds the root controller, which creates
 * a LevelRushRootController through the controller factory and binds it to the given view context.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelRush.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.LevelRush.Trigger
{
    public class LevelRushModuleStarter : FeatureModuleStarterBase
    {
        public LevelRushModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// A new one-element array is created on every read of this property.
        /// </summary>
        public override IEnumerable<GameFeature> Features => new[] { GameFeature.LevelRush };

        protected override string FeatureName => "Level Rush";
        
        /// <summary>
        /// The controller is built in three steps: create, attach the view context, then Build.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory
                .CreateEx<LevelRushRootController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
