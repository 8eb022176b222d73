/*
 * Registers the clans arena as a feature module under the Clans HUD feature. When started, it
 * builds a ClansArenaRootController bound to the given view context as its root controller.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

#pragma warning disable 1998

namespace BRITEVEX.Clans.Arena.Registration
{
    // ReSharper disable once UnusedMember.Global
    public class ClansArenaModuleStarter : FeatureModuleStarterBase
    {
        public ClansArenaModuleStarter(
            IModulesOrchestrator modulesOrchestrator,
            IThreadEnvironment threadEnvironment
        ) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeature> Features =>
            new[]
            {
                M3HudFeatures.Clans
            };

        protected override string FeatureName => "Clans";

        /// <summary>
        /// The view context is attached through WithContext before Build produces the controller.
        /// </summary>
        protected override ControllerBase BuildRootController(
            IControllerFactory controllerFactory,
            IViewContext viewContext
        ) =>
            controllerFactory.CreateEx<ClansArenaRootController>()
                .WithContext(viewContext)
                .Build();
    }
}
