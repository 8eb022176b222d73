/*
 * Keeps the saga feature's child controllers in step with the application screen. OnInitialize
 * initializes the asset caching service. OnStart adds a communication controller and subscribes to
 * view context changes. On each change the lobby and machine controllers are removed and one is
 * created for the current state. OnStop unsubscribes, removes every child and records whether a
 * screen controller existed, so the next OnStart rebuilds it without waiting for another change.
 */
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.View.Communication;
using BRITEVEX.Saga.Assets.Cache;

namespace BRITEVEX.Saga.Controller
{
    public class SagaRootController : ControllerBase
    {
        private readonly AutofacExtensions.Factories.IControllerFactory _controllerFactory;
        private readonly IObservableViewContext _observableViewContext;
        private readonly SagaAssetsCachingService _cachingService;

        private SagaCommunicationController _sagaCommunicationController;

        private Lobby.SagaLobbyMainController _lobbyMainController;
        private Machine.SagaMachineMainController _machineMainController;
        /// <summary>
        /// Set in OnStop and consumed in OnStart; it lets a restart recreate the screen controller
        /// that was torn down on stop.
        /// </summary>
        private bool _rebuildScreenController;

        public SagaRootController(AutofacExtensions.Factories.IControllerFactory controllerFactory,
            IObservableViewContext observableViewContext,
            SagaAssetsCachingService cachingService)
        {
            _controllerFactory = controllerFactory;
            _observableViewContext = observableViewContext;
            _cachingService = cachingService;
        }

        protected override void OnInitialize()
        {
            _cachingService.Initialize();
        }

        protected override void OnStart()
        {
            _observableViewContext.ViewContextChanged += OnViewContextChanged;

            _sagaCommunicationController = _controllerFactory.CreateEx<SagaCommunicationController>().Build();
            AddController(_sagaCommunicationController);

            if (_rebuildScreenController)
            {
                _rebuildScreenController = false;
                OnViewContextChanged();
            }
        }

        /// <summary>
        /// Both screen controllers are removed first, so at most one exists afterwards; states
        /// other than Lobby and Machine leave neither.
        /// </summary>
        private void OnViewContextChanged()
        {
            DestroyLobbyController();
            DestroyMachineController();

            if (_observableViewContext.ViewContextApplicationState == ApplicationState.Lobby)
            {
                // The field was just nulled by DestroyLobbyController, so this always creates a
                // new controller.
                _lobbyMainController = _lobbyMainController ?? AddController<Lobby.SagaLobbyMainController>();
            }
            else if (_observableViewContext.ViewContextApplicationState == ApplicationState.Machine)
            {
                _machineMainController = _machineMainController ?? AddController<Machine.SagaMachineMainController>();
            }
        }

        private T AddController<T>() where T : ControllerBase
        {
            var controller = _controllerFactory.CreateEx<T>().Build();
            // The child gets the current view context before it is added to this controller.
            controller.SetViewContext(_observableViewContext.ViewContext);
            AddController(controller);
            return controller;
        }

        private void DestroyLobbyController()
        {
            if (_lobbyMainController != null)
            {
                RemoveController(_lobbyMainController);
                _lobbyMainController = null;
            }
        }

        private void DestroyMachineController()
        {
            if (_machineMainController != null)
            {
                RemoveController(_machineMainController);
                _machineMainController = null;
            }
        }

        /// <summary>
        /// Unsubscribing first keeps a view context change from recreating screen controllers
        /// during teardown.
        /// </summary>
        protected override void OnStop()
        {
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;

            // Read before the destroy calls below null both fields; otherwise it would always be
            // false.
            _rebuildScreenController = _lobbyMainController != null || _machineMainController != null;
            DestroyLobbyController();
            DestroyMachineController();

            // The field is not cleared here; the next OnStart replaces it with a newly built
            // controller.
            if (_sagaCommunicationController != null)
            {
                RemoveController(_sagaCommunicationController);
            }
        }

        protected override void OnDispose()
        {
            // The handler is also removed in OnStop; removing it again here has no effect.
            _observableViewContext.ViewContextChanged -= OnViewContextChanged;
        }
    }
}
