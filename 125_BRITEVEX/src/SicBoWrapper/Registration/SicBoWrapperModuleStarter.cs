/*
 * Starts the SicBo wrapper feature through the shared feature-module starter base: it names the
 * feature, declares the one segmentation feature it covers, and builds its root controller inside
 * the view context the base supplies.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.SicBoWrapper.Controller;
using Segmentation=BRITEVEX.Segmentation.API;

namespace BRITEVEX.SicBoWrapper.Registration
{
    public class SicBoWrapperModuleStarter : FeatureModuleStarterBase
    {
        public SicBoWrapperModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        protected override string FeatureName => "SicBoWrapper";

        public override IEnumerable<Segmentation::GameFeature> Features => new[]
        {
            Segmentation::GameFeature.SicBoWrapper,
        };

        /// <summary>
        /// Builds a new SicBoWrapperController bound to the given view context; because it is
        /// registered as externally owned, the container does not dispose it.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<SicBoWrapperController>().WithContext(viewContext).Build();
        }
    }
}
