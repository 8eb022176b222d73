/*
 * Hands the extra benefits box's root controller to the base starter. It names the feature
 * "ExtraBenefitsBox", lists no feature strings, and builds ExtraBenefitsBoxRootController through
 * the controller factory in the view context it is given.
 */
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.ExtraBenefitsBox.Registration
{
    /// <summary>Starts the extra benefits box in each signed-in session (no feature flag).</summary>
    public class ExtraBenefitsBoxModuleStarter : FeatureModuleStarterBase
    {
        public ExtraBenefitsBoxModuleStarter(ModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// Returns a new empty array on each read, so the starter names no feature strings.
        /// </summary>
        public override IEnumerable<GameFeatureString> FeaturesString => new GameFeatureString[0];

        protected override string FeatureName => "ExtraBenefitsBox";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext) =>
            controllerFactory.CreateEx<ExtraBenefitsBoxRootController>().WithContext(viewContext).Build();
    }
}
