/*
 * Root controller for Saga features on a machine screen. It owns no logic of its own. On start it
 * creates the action, widget activation, panel activation, mission-completed and island-expiration
 * controllers in that order. Each child is built through the controller factory, given this
 * controller's view context, attached as a child and started at once. Children are added only in
 * OnStart, so the view context must already be set on this controller before it starts.
 */
using JetBrains.Annotations;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Saga.Controller.Island;
using BRITEVEX.Saga.Controller.Machine.Panel;
using BRITEVEX.Saga.Controller.Machine.Widget;
using BRITEVEX.Saga.Controller.Popup;

namespace BRITEVEX.Saga.Controller.Machine
{
    [UsedImplicitly]
    [CommandBackendType(CommandConstants.IgnoreBackend)]
    [AdditionalResource(typeof(SagaResources))]
    public class SagaMachineMainController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;

        public SagaMachineMainController(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            AddController<SagaActionsController>();
            AddController<SagaWidgetActivationController>();
            AddController<SagaPanelActivationController>();
            AddController<SagaMissionCompletedActivationController>();
            AddController<SagaIslandExpirationActivationController>();
        }
        
        /// <summary>
        /// Child creation goes through one path. The view context is assigned before AddController
        /// and Start, so each child already has it when its own start logic runs. Build is called
        /// with no parameters, so T must be resolvable from the factory alone.
        /// </summary>
        private T AddController<T>()
            where T : ControllerBase
        {
            var controller = _controllerFactory.CreateEx<T>(null).Build();
            controller.SetViewContext(ViewContext);
            AddController(controller);
            controller.Start();
            return controller;
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
