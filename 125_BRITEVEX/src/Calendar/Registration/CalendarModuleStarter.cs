/*
 * Plugs the calendar into the module orchestrator through FeatureModuleStarterBase, which receives
 * the orchestrator and thread environment. This subclass supplies only the feature name
 * "Calendar", an empty list of game features and the construction of the root controller.
 */
using System.Collections.Generic;
using Core.Utils;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Calendar.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Calendar.Registration
{
    public class CalendarModuleStarter : FeatureModuleStarterBase
    {
        public CalendarModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment) :
            base(modulesOrchestrator, threadEnvironment)
        {
        }

        /// <summary>
        /// Declares no game features; the shared empty array is returned each time.
        /// </summary>
        public override IEnumerable<GameFeature> Features { get; } = Array<GameFeature>.Empty;
        protected override string FeatureName => "Calendar";

        /// <summary>
        /// The root controller is created through the factory and gets the given view context
        /// through WithContext before Build.
        /// </summary>
        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory,
            IViewContext viewContext)
        {
            return controllerFactory.CreateEx<CalendarRootController>()
                                    .WithContext(viewContext)
                                    .Build();
        }
    }
}
