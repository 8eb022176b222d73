/*
 * Feature module starter for puzzle card game recovery, registered under the name
 * "PuzzleCardGame". Its root controller is a PuzzleCardGameRecoveryController bound to the
 * supplied view context.
 */
namespace BRITEVEX.PuzzleCardGame.Bootstrap
{
    using System.Collections.Generic;
    using Game.Recovery.Controller;
    using Monosyne.Threading;
    using SF.Common.Controllers.Infra;
    using SF.Common.UI;
    using AutofacExtensions.Factories;
    using Segmentation.API;
    using Orchestrator.Registration;

    public class ShinyPuzzleCardGameRecoveryFeatureStarter : FeatureModuleStarterBase
    {
        public ShinyPuzzleCardGameRecoveryFeatureStarter(
            IModulesOrchestrator modulesOrchestrator,
            IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment) { }

        /// <summary>
        /// Both feature lists are empty, and each read of either property allocates a new empty
        /// array.
        /// </summary>
        public override IEnumerable<GameFeature> Features => new GameFeature[] {};

        public override IEnumerable<GameFeatureString> FeaturesString => new GameFeatureString[] {};

        protected override string FeatureName => "PuzzleCardGame";

        protected override ControllerBase BuildRootController(
            IControllerFactory controllerFactory,
            IViewContext viewContext)
        {
            // The controller is created by the factory, given the view context and then built.
            // Build() must come last in this chain to get the ControllerBase instance.
            return controllerFactory.CreateEx<PuzzleCardGameRecoveryController>()
                .WithContext(viewContext)
                .Build();
        }
    }
}
