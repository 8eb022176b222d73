/*
 * Starts the mini game module under the orchestrator. It names the feature, builds
 * ElevatorMiniGameController with the given view context as the root controller, and reports its
 * features only as strings supplied by the verificator.
 */
using System.Collections.Generic;
using Autofac;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ElevatorMiniGame.Common.Configuration;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using SF.Common.UI;

namespace BRITEVEX.ElevatorMiniGame.Bootstrap
{
    public class ElevatorMiniGameFeatureModuleStarter :
        FeatureModuleStarterBase
    {
        private readonly IModulesOrchestrator _modulesOrchestrator;

        public ElevatorMiniGameFeatureModuleStarter(
            IModulesOrchestrator modulesOrchestrator,
            IThreadEnvironment threadEnvironment) : base(modulesOrchestrator,
            threadEnvironment)
        {
            _modulesOrchestrator = modulesOrchestrator;
        }

        /// <summary>
        /// No typed features are declared; availability is reported only through FeaturesString.
        /// </summary>
        public override IEnumerable<GameFeature> Features =>
            new List<GameFeature>();

        /// <summary>
        /// Evaluated anew on each read, so every access resolves a verificator and asks it again.
        /// </summary>
        public override IEnumerable<GameFeatureString> FeaturesString =>
            ConfigureFeaturesString();

        protected override string FeatureName => "ElevatoMiniGame";

        protected override ControllerBase BuildRootController(
            IControllerFactory controllerFactory,
            IViewContext viewContext)
        {
            return controllerFactory
                .CreateEx<ElevatorMiniGameController>()
                .WithContext(viewContext)
                .Build();
        }

        private IEnumerable<GameFeatureString> ConfigureFeaturesString()
        {
            // Resolved from the orchestrator's component context, since the constructor takes only
            // the orchestrator and the thread environment.
            var featureVerificator = _modulesOrchestrator.ComponentContext
                .Resolve<IElevatorMiniGameVerificator>();

            var availableFeatures = featureVerificator.GetAvailableFeaturesString();

            // A null or empty list is reported as null, so callers never receive an empty
            // collection.
            return availableFeatures == null || availableFeatures.Length == 0
                ? null
                : availableFeatures;
        }
    }
}
