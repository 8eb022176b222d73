/*
 * Plugs the tutorial feature into the module orchestrator. It declares GameFeature.Tutorial with
 * the name "TutorialFeature", and when the base class asks for a root controller it builds
 * TutorialRootController through the controller factory with the given view context. When and on
 * which thread that happens is decided by FeatureModuleStarterBase.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.ClientModuleExtensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RemoteResourcesExtensions.Registration;
using BRITEVEX.RemoteResourcesExtensions.Repository;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Tutorial.Controller;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.CommonControllers;

namespace BRITEVEX.Tutorial.Registration
{
    public class TutorialModuleStarter: FeatureModuleStarterBase
    {
        public TutorialModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeature> Features => new[] { GameFeature.Tutorial };
        protected override string FeatureName => "TutorialFeature";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The view context is attached before Build, so the root controller is created with it
            // already set.
            return controllerFactory.CreateEx<TutorialRootController>().WithContext(viewContext).Build();
        }
    }
}
