/*
 * Plugs the in-game store into the module orchestrator as a feature module named
 * "InGameStoreModule" that declares no game features. When asked for its root controller, it
 * builds an InGameStoreRootController through the controller factory, bound to the view context it
 * is given.
 */
using System.Collections.Generic;
using Core.Utils;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.InGameStore.Controller;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.InGameStore.Registration
{
    public class InGameStoreModuleStarter : FeatureModuleStarterBase
    {
        public InGameStoreModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// Returns the shared empty array, so this module adds no game features to the
        /// orchestrator.
        /// </summary>
        public override IEnumerable<GameFeature> Features => Array<GameFeature>.Empty;

        protected override string FeatureName => "InGameStoreModule";

        /// <summary>
        /// The built controller receives the supplied view context before Build, which makes it
        /// part of that view hierarchy.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory
                    .CreateEx<InGameStoreRootController>()
                    .WithContext(viewContext)
                    .Build();
        }
    }
}
