/*
 * Plugs the resource selector into the feature module orchestration. The base class is given the
 * orchestrator and thread environment, and this subclass supplies the feature name and builds the
 * root controller.
 */
using System;
using System.Collections.Generic;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using Monosyne.Threading;
using BRITEVEX.Segmentation.API;
using ResourceSelector.Controllers;
using Core.Utils;

namespace ResourceSelector.Registration
{
    public class ResourceSelectorModuleStarter : FeatureModuleStarterBase
    {
        public ResourceSelectorModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// No game features are declared, so this sequence is always empty.
        /// </summary>
        public override IEnumerable<GameFeature> Features => Array<GameFeature>.Empty;

        protected override string FeatureName => nameof(ResourceSelectorModule);

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            // The root controller is created through the controller factory and bound to the
            // supplied view context before it is built.
            return controllerFactory.CreateEx<ResourceSelectorRootController>().WithContext(viewContext).Build();
        }
    }
}
