/*
 * Starts the level map feature under the name "LevelMap", declaring GameFeatureString.LevelMap as
 * its only feature and building a LevelMapRootController bound to the view context it is handed.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.LevelMap.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using Monosyne.Ext;

namespace BRITEVEX.LevelMap.Registration
{
    public class LevelMapModuleStarter : FeatureModuleStarterBase
    {
        public LevelMapModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "LevelMap";

        public override IEnumerable<GameFeatureString> FeaturesString => new[]
        {
            GameFeatureString.LevelMap,
        };

        /// <summary>
        /// The controller comes from the given factory and is tied to the given view context before
        /// Build returns it. LevelMapModule registers it as externally owned, so disposing it is
        /// not left to the container.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<LevelMapRootController>()
                                    .WithContext(viewContext)
                                    .Build();
        }
    }
}
