/*
 * Binds the Widgets game feature to the Widgets slot of the left side panel. The base
 * PanelActivationController reads the Feature, FeatureString and Type overrides to decide when
 * this panel applies. When it needs the panel it calls CreatePanelController, which builds a
 * WidgetsPanelController from the machines component context. That controller is given the
 * request's machine id, view context and the canvas it receives.
 */
using Autofac;
using EventBus;
using SF.Common.View.CanvasFactory;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using Monosyne.Scene.V3;

namespace BRITEVEX.Widgets.Controller.Machines
{
    public class WidgetActivationController : PanelActivationController
    {
        public WidgetActivationController(ICanvasFactoryProvider factoryProvider, IEventBusSubscriber eventBusSubscriber,
                                         IFeatureProvider featureProvider, ModulesOrchestrator orchestrator)
            : base(factoryProvider, eventBusSubscriber, featureProvider, orchestrator)
        {
        }

        protected override GameFeature Feature => GameFeature.Widgets;
        protected override GameFeatureString FeatureString => GameFeatureString.None;
        protected override LeftPanelType Type => LeftPanelType.Widgets;

        /// <summary>
        /// Start and stop need no work here; the panel's real lifecycle runs in
        /// WidgetsPanelController.
        /// </summary>
        protected override void OnStart() { }
        protected override void OnStop() { }

        /// <summary>
        /// The Set callback runs before Build, so the machine id is already in place when the new
        /// controller starts and looks up the game.
        /// </summary>
        protected override LeftPanelFeatureController CreatePanelController(ContainerNode leftPanelCanvas)
        {
            return Orchestrator.MachinesComponentContext
                               .Resolve<IControllerFactory>()
                               .CreateEx<WidgetsPanelController>()
                               .Set<WidgetsPanelController>(
                                   c => { c.WithMachineId(Request.MachineId); })
                               .WithContext(Request.ViewContext)
                               .WithCanvas(leftPanelCanvas)
                               .Build();
        }
    }
}
