/*
 * Starts the rolling-offer feature module through FeatureModuleStarterBase, supplying the single
 * GameFeature it covers, its name and a root controller built with the controller factory.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using SF.Common.UI;
using BRITEVEX.RollingOffer.API;

namespace BRITEVEX.RollingOffer
{
    public class RollingOfferModuleStarter : FeatureModuleStarterBase
    {
        public RollingOfferModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// A new one-element array is returned on each read.
        /// </summary>
        public override IEnumerable<GameFeature> Features => new[]
        {
            GameFeature.RollingOffer
        };

        protected override string FeatureName => "RollingOffer";

        protected override SF.Common.Controllers.Infra.ControllerBase BuildRootController(
            IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The bootstrapper registers this controller as externally owned, so the container
            // does not dispose the built instance.
            return controllerFactory.CreateEx<RollingOfferRootController>().Build();
        }
    }
}
