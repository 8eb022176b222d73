/*
 * Serves the saga jackpot requests that arrive on the event bus: creating and removing the single
 * jackpot panel, playing a jackpot mini game and starting mini game restoring. OnStart registers
 * the four handlers and OnDispose releases them, so the controller answers only between those two
 * calls. At most one SagaJackpotPanelController exists at a time: create requests are refused
 * while one is held, and the remove request releases it. Mini game play and restoring go to
 * commands from the command factory, with this controller passed as their owner.
 */
namespace BRITEVEX.SagaJackpot.Controller
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Autofac;
    using Contracts;
    using EventBus;
    using EventBus;
    using EventBus.Events.Data;
    using EventBus.Extensions;
    using EventBus.Request.Subscribe;
    using EventBusExtensions.Slots;
    using SF.Common.Controllers.Infra;
    using SF.Common.UI.ViewContext;
    using SF.Common.View.CanvasFactory;
    using BRITEVEX.AutofacExtensions.Factories;
    using Command;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;

    public class SagaJackpotExternalCommunicationController : ControllerBase
    {
        private readonly SagaJackpotConfiguration _configuration;
        private readonly IControllerFactory _controllerFactory;
        private readonly IEventBusSubscriber _subscriber;
        private readonly IViewContextProvider _viewContextProvider;
        private readonly ICanvasFactoryProvider _canvasFactoryProvider;
        private readonly ICommandFactory _commandFactory;
        /// <summary>
        /// Filled in OnStart and disposed as a whole in OnDispose.
        /// </summary>
        private IDisposable[] _subscriptions;

        // instances
        private SagaJackpotPanelController _jackpotPanelController;

        public SagaJackpotExternalCommunicationController(SagaJackpotConfiguration configuration, IControllerFactory controllerFactory, IEventBusSubscriber subscriber,
            IViewContextProvider viewContextProvider, ICommandFactory commandFactory, ICanvasFactoryProvider canvasFactoryProvider)
        {
            _configuration = configuration;
            _controllerFactory = controllerFactory;
            _subscriber = subscriber;
            _viewContextProvider = viewContextProvider;
            _commandFactory = commandFactory;
            _canvasFactoryProvider = canvasFactoryProvider;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            // The play request is registered under BRITEVEX.SagaJackpot while the other three use
            // BRITEVEX.Saga, so publishers of PlayJackpotMiniGameNotification must use that
            // address.
            _subscriptions = new IDisposable[]
            {
                _subscriber.SubscribeRequest<SagaJackpotPanelData, SagaJackpotPanelCreationResult>("BRITEVEX.Saga",
                    EventBusContractsEvents.CreateSagaJackpotPanelNotification, OnCreatePanelRequest),
                _subscriber.SubscribeSimple("BRITEVEX.Saga", EventBusContractsEvents.RemoveSagaJackpotPanelNotification, OnRemovePanelRequest),
                _subscriber.SubscribeRequest<SagaJackpotPlayMiniGameData, UnitSerializable>("BRITEVEX.SagaJackpot",
                    EventBusContractsEvents.PlayJackpotMiniGameNotification, OnPlayMiniGame),
                _subscriber.SubscribeSimple("BRITEVEX.Saga", EventBusContractsEvents.StartSagaJackpotRestoringNotification, OnStartRecoveryFlow),
            };
        }

        private void OnRemovePanelRequest()
        {
            // The null check makes a repeated remove harmless, and clearing the field is what lets
            // the next create request succeed, since creation is refused while the field is set.
            if (_jackpotPanelController != null)
            {
                RemoveController(_jackpotPanelController);
                _jackpotPanelController = null;
            }
        }

        private async Task<UnitSerializable> OnPlayMiniGame(SagaJackpotPlayMiniGameData miniGameData, CancellationTokenSource cts)
        {
            // Awaited so the requester's reply is sent only after the command finishes; the reply
            // carries Nothing whatever the command produced.
            await _commandFactory.Get<SagaJackpotPlayMiniGameCommand>().Execute(this, miniGameData.JackpotWheelId);
            return UnitSerializable.Nothing;
        }

        private Task<SagaJackpotPanelCreationResult> OnCreatePanelRequest(SagaJackpotPanelData sagaJackpotPanelData, CancellationTokenSource cancellationTokenSource)
        {
            // The result starts as false and every early exit returns it, so the requester sees
            // false when the feature is off, a panel already exists or the view context id is
            // unknown.
            SagaJackpotPanelCreationResult result = new SagaJackpotPanelCreationResult { IsCreatedSuccessfully = false };
            if (!_configuration.IsFeatureEnabled || _jackpotPanelController != null)
            {
                return Task.FromResult(result);
            }
            _viewContextProvider.TryGet(sagaJackpotPanelData.ViewContextId, out var viewContext);
            if (viewContext == null)
            {
                return Task.FromResult(result);
            }
            // When the requested container id is not in the view, the panel falls back to the Row3
            // container of the SlotController canvas factory.
            var rootNode = viewContext.View.FindById<ContainerNode>(sagaJackpotPanelData.PanelContainerId);
            if (rootNode == null)
            {
                rootNode = _canvasFactoryProvider.ResolveFactory("SlotController").ResolveContainer(SlotRowTypes.Row3);
            }

            // Source arrives as a byte; only requests marked Machine, such as the one
            // SagaJackpotMachineController sends, give the panel bet locks.
            var withLocks = (LockOwnerType)sagaJackpotPanelData.Source == LockOwnerType.Machine;
            // View context, data and canvas are all set before AddController, because the panel's
            // data preparation reads the lock flag and machine id.
            _jackpotPanelController = _controllerFactory.CreateEx<SagaJackpotPanelController>().Build();
            _jackpotPanelController.SetViewContext(viewContext);
            _jackpotPanelController.WithData(sagaJackpotPanelData.IsMinimizable, withLocks, sagaJackpotPanelData.MachineId);
            _jackpotPanelController.SetCanvas(rootNode);
            AddController(_jackpotPanelController);
            result.IsCreatedSuccessfully = true;
            return Task.FromResult(result);
        }

        private void OnStartRecoveryFlow()
        {
            // Not awaited; the restoring command runs with this controller's StopToken.
            _commandFactory.Get<SagaJackpotMiniGameRestoringCommand>().Execute(this, StopToken);
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
        }
    }
}
