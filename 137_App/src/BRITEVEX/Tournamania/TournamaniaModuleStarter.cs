using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Tournamania;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Tournamania
{
    /// <summary>
    /// Starts the tournament feature for a player with its segment (as the other features' starters do): its root is the
    /// machines' tournament panel (TournamaniaPanelActivationController), which answers a machine's left panels request.
    /// No file holds a starter or root controller of the feature.
    /// </summary>
    public class TournamaniaModuleStarter : FeatureModuleStarterBase
    {
        public TournamaniaModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeature> Features => new[] { GameFeature.Tournamania };

        protected override string FeatureName => "Tournamania";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext) =>
            controllerFactory.CreateEx<TournamaniaPanelActivationController>().Build();
    }
}
