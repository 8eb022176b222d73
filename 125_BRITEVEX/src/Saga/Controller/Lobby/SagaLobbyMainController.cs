/*
 * Lobby root for the saga feature. On start it creates the icon-activation controller and then the
 * actions controller. Each child gets this controller's view context, is registered as a child and
 * is started at once.
 */
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Saga.Controller.Lobby
{
    public class SagaLobbyMainController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;

        public SagaLobbyMainController(IControllerFactory controllerFactory)
        {
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            AddControllers();
        }

        private void AddControllers()
        {
            AddController<SagaLobbyIconActivationController>();
            AddController<SagaActionsController>();
        }

        /// <summary>
        /// Builds the controller through the factory, copies the parent's view context before
        /// registering it, and then calls Start explicitly. This runs from OnStart, so the children
        /// begin running as the parent starts.
        /// </summary>
        private T AddController<T>()
            where T : ControllerBase
        {
            var controller = _controllerFactory.CreateEx<T>().Build();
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
