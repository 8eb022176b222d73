/*
 * Starts the MfeSlot feature module with no game features of its own; its root is an
 * MfeSlotRootController built by the controller factory and bound to the view context it is given.
 */
using Monosyne.Threading;
using Core.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.MfeSlot.Controllers;
using System.Collections.Generic;

namespace BRITEVEX.MfeSlot.Registration
{
    public class MfeSlotStarter : FeatureModuleStarterBase
    {
        public MfeSlotStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) 
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// An empty list, so the module declares no GameFeature entries.
        /// </summary>
        public override IEnumerable<GameFeature> Features => Array<GameFeature>.Empty;

        protected override string FeatureName => "MfeSlot";

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory, IViewContext viewContext)
        {
            return controllerFactory.CreateEx<MfeSlotRootController>().WithContext(viewContext).Build();
        }

    }
}
