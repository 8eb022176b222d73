/*
 * Plugs the feature into the orchestrator. It names it "ElevatorMiniGameAsSku", reports the single
 * GameFeatureString it covers, and creates the root controller when the base class asks for one.
 * The orchestrator and thread environment go straight to FeatureModuleStarterBase.
 */
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Content;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;

namespace BRITEVEX.ElevatorMiniGameAsSku.Bootstrap
{
    public class ElevatorMiniGameAsSkuFeatureModuleStarter : FeatureModuleStarterBase
    {
        protected override string FeatureName => "ElevatorMiniGameAsSku";
        public override IEnumerable<GameFeatureString> FeaturesString => new[]
        {
            GameFeatureString.ElevatorMiniGameAsSku
        };
        public ElevatorMiniGameAsSkuFeatureModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// The controller is built through the controller factory and bound to the supplied view
        /// context. The bootstrapper registers it ExternallyOwned, so the container does not
        /// dispose the controller it returns.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<ElevatorMiniGameAsSkuRootController>().WithContext(viewContext).Build();
        }
    }
}
