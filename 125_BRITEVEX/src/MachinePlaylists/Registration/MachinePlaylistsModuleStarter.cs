/*
 * Starts the feature through the orchestrator base class, under the name MachinePlaylists and tied
 * to the MachinePlaylists feature flag, and builds its root controller.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.MachinePlaylists.Controllers;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.MachinePlaylists.Registration
{
    public class MachinePlaylistsModuleStarter : FeatureModuleStarterBase
    {
        public MachinePlaylistsModuleStarter(
            IModulesOrchestrator modulesOrchestrator,
            IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "MachinePlaylists";

        public override IEnumerable<GameFeatureString> FeaturesString =>
            new[] {GameFeatureString.MachinePlaylists};

        /// <summary>
        /// Creates the root controller through the factory so the container supplies its
        /// dependencies, and attaches the given view context.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory,
            IViewContext viewContext)
        {
            return controllerFactory
                .CreateEx<MachinePlaylistsRootController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
