/*
 * Registers the widgets feature with the module orchestrator. The starter reports InAppWidgets as
 * its only feature and names itself "Widgets". It builds its root controller as a
 * WidgetActivationController that the controller factory binds to the given view context.
 */
using System.Collections.Generic;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.API.Modules;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Widgets.Controller.Machines;

namespace BRITEVEX.Widgets.Registration
{
    public class WidgetModuleStarter : FeatureModuleStarterBase
    {
        public WidgetModuleStarter(IModulesOrchestrator modulesOrchestrator, IThreadEnvironment threadEnvironment)
            : base(modulesOrchestrator, threadEnvironment)
        {
        }

        public override IEnumerable<GameFeature> Features
        {
            get
            {
                return new GameFeature[]
                {
                    GameFeature.InAppWidgets
                };
            }
        }

        protected override string FeatureName
        {
            get { return "Widgets"; }
        }

        protected override ControllerBase BuildRootController(IControllerFactory controllerFactory,
            SF.Common.UI.IViewContext viewContext)
        {
            // CreateEx returns a builder, so WithContext must come before Build for the controller
            // to receive the view context.
            return controllerFactory.CreateEx<WidgetActivationController>().WithContext(viewContext)
                .Build();
        }
    }
}
