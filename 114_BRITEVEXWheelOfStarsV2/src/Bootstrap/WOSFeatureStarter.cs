/*
 * Registers the WheelOfStarsV2 feature with the module orchestrator through
 * FeatureModuleStarterBase. The feature is identified by a string entry rather than the enum list.
 * Its root controller is a WOSRecoveryController created by the controller factory and bound to
 * the supplied view context.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.WheelOfStarsV2.Root.Controller;

namespace BRITEVEX.WheelOfStarsV2.Bootstrap
{
    public class WOSFeatureStarter : FeatureModuleStarterBase
    {
        public WOSFeatureStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment) { }

        /// <summary>
        /// An empty array: the feature is listed in no GameFeature enum values.
        /// </summary>
        public override IEnumerable<GameFeature> Features { get { return new GameFeature[0]; } }
        public override IEnumerable<GameFeatureString> FeaturesString { get { return new[] { GameFeatureString.WheelOfStarsV2 }; } }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The root controller is created through the factory and bound to the view context
            // before Build returns it.
            return controllerFactory.CreateEx<WOSRecoveryController>().WithContext(viewContext).Build();
        }

        protected override string FeatureName { get { return "WheelOfStarsV2"; } }
    }
}
