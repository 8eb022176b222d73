/*
 * Plugs a hidden-object tutorial into the shared feature-tutorial controller under the type key
 * "HiddenObject". It builds a HiddenObjectTutorialActivator on the controller's ViewContainer,
 * registers it as a child controller and returns it as the step activator. Per-step actions are
 * left empty. The injected ControllerFactory is kept only to build that activator, and every other
 * dependency goes straight to the base constructor.
 */
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Analytics;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Service;
using BRITEVEX.Tutorial.View;
using BRITEVEX.Tutorial.View.HiddenObjects;
using System;
using Autofac;
using Monosyne.Scene.V3;
using Monosyne.Ext.Scene;
using BRITEVEX.AutofacExtensions.Controllers;
using XLog;
using BRITEVEX.Tutorial.Api.Model;
using Monosyne;
using SF.Common.View;
using SF.Common.UI;

namespace BRITEVEX.Tutorial.Controller.HiddenObjects
{
    public class HiddenObjectTutorialController : FeatureTutorialControllerBase
    {
        #region Services

        private readonly ControllerFactory _controllerFactory;

        #endregion

        #region AutofacControllerBase

        public override string Type => "HiddenObject";

        protected override Logger Log
        {
            // A logger is looked up on each access rather than stored in a field.
            get { return LogManager.Default.GetLogger("HiddenObjectTutorialController"); }
        }

        #endregion

        #region FeatureTutorialControllerBase
        
        protected override async Task<ITutorialStepActivator> InitStepActivator()
        {
            // The activator is built asynchronously with ViewContainer as its canvas.
            // AddController then registers it as a child of this controller before the same
            // instance is returned.
            var activator = await _controllerFactory.CreateEx<HiddenObjectTutorialActivator>()
                .WithCanvas(ViewContainer)
                .BuildAsync();
            AddController(activator);

            return activator;
        }

        /// <summary>
        /// Takes no action for any step.
        /// </summary>
        protected override void ProcessStepAction(TutorialStepModel stepData)
        {
            
        }
        #endregion

        public HiddenObjectTutorialController(UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ITutorialService tutorialService, IRemoteAssetsHandler assetsHandler,
            CommandFactory commandFactory, global::EventBus.IEventBusPublisher eventBusPublisher,
            SlotomaniaAnalytics analytics, ControllerFactory controllerFactory)
            : base(
                uiFactory, overlayFactory,
                tutorialService, assetsHandler, commandFactory, eventBusPublisher, analytics)
        {
            _controllerFactory = controllerFactory;
        }

}
}
