using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCards.Controller;

namespace BRITEVEX.SlotoCards.Bootstrap
{
    /// <summary>
    /// Starts the legacy album's wild mini-game controller in the signed-in session when the cards feature is on, as
    /// SlotoCardsV2Starter starts its root controller.
    /// </summary>
    public class SlotoCardsStarter : FeatureModuleStarterBase
    {
        public SlotoCardsStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeature> Features => new[] { GameFeature.SlotoCards };

        protected override string FeatureName => "SlotoCards";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<SlotoCardsWildMiniGameController>().WithContext(viewContext).Build();
        }
    }
}
