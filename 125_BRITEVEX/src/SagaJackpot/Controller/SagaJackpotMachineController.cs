/*
 * Reacts to slot machine lifecycle events on the event bus to attach saga jackpot features to a
 * machine. When a slot initializes and its game is an adventure room, it publishes a panel
 * creation request, which SagaJackpotExternalCommunicationController answers, and builds a
 * SagaJackpotMachineSyncController as a child. When the slot is disposed it publishes the panel
 * removal request and removes the sync controller. Subscriptions are made in OnStart and released
 * in OnDispose.
 */
namespace BRITEVEX.SagaJackpot.Controller
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Autofac;
    using Command;
    using Contracts;
    using EventBus;
    using EventBus.Extensions;
    using EventBusExtensions.Slots;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using SF.Common.Controllers.Infra;
    using SF.Common.UI.ViewContext;
    using SF.Common.View.CanvasFactory;
    using BRITEVEX.AutofacExtensions.Factories;
    using Games.API.Games;
    using Games.API.Command;
    using CommunalJackpot.API.Service;

    public class SagaJackpotMachineController : ControllerWithResultBase<bool>
    {
        private readonly IEventBusService _eventBusService;
        private readonly ICanvasFactoryProvider _canvasFactoryProvider;
        private readonly IGamesProvider _gamesProvider;
        private readonly IControllerFactory _controllerFactory;
        /// <summary>
        /// Both slot subscriptions from OnStart, disposed and cleared in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        /// <summary>
        /// Non-null while an adventure room slot is active; it also tells OnSlotDisposed whether
        /// there is anything to undo.
        /// </summary>
        private SagaJackpotMachineSyncController _machineSyncController;

        public SagaJackpotMachineController(IEventBusService eventBusService, IGamesProvider gamesProvider, ICanvasFactoryProvider canvasFactoryProvider,
            IControllerFactory controllerFactory)
        {
            _eventBusService = eventBusService;
            _gamesProvider = gamesProvider;
            _canvasFactoryProvider = canvasFactoryProvider;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptions.Add(_eventBusService.Subscribe<SlotInitializedParams>(WorldAddressesWrapper.MachinesActivityAddress, MachinesActivityKeys.Initialized, OnSlotInitialized));
            _subscriptions.Add(_eventBusService.SubscribeSimple(WorldAddressesWrapper.MachinesActivityAddress, MachinesActivityKeys.Disposed, OnSlotDisposed));
        }

        /// <summary>
        /// Disposing the slot removes its panel and drops the sync controller so a later
        /// initialization builds fresh ones.
        /// </summary>
        private void OnSlotDisposed()
        {
            // Because of this guard, disposing a non-adventure slot, for which nothing was built,
            // publishes no removal request.
            if (_machineSyncController != null)
            {
                _eventBusService.PublishSimple("BRITEVEX.Saga", EventBusContractsEvents.RemoveSagaJackpotPanelNotification);
                RemoveController(_machineSyncController);
                _machineSyncController = null;
            }
        }

        private void OnSlotInitialized(SlotInitializedParams parameters)
        {
            var game = _gamesProvider.GamesRepository.GetById(parameters.GameId);
            // Only adventure room games get a jackpot panel and a sync controller; other games are
            // ignored.
            if (game.IsAdventureRoom)
            {
                CreatePanelController(parameters.GameId);
                CreateSyncController();
            }
        }

        private Task<SagaJackpotPanelCreationResult> CreatePanelController(int gameId)
        {
            // The container id is sent with the request so the handler can find the same node in
            // this view context.
            var rootNode = _canvasFactoryProvider.ResolveFactory("SlotController").ResolveContainer(SlotRowTypes.Row3);
            // Source Machine makes the handler enable bet locks, and MachineId carries the game id
            // that the panel uses to fetch jackpot spin info.
            var sagaJackpotPanelData = new SagaJackpotPanelData
            {
                ViewContextId = ViewContext.Id,
                PanelContainerId = rootNode.Id,
                IsMinimizable = true,
                Source = (byte)LockOwnerType.Machine,
                MachineId = gameId
            };
            // Returns the creation result task; the handler answers false while a panel already
            // exists, so a repeated initialization does not build a second panel.
            return _eventBusService.PublishRequestSafe<SagaJackpotPanelCreationResult>("BRITEVEX.Saga", EventBusContractsEvents.CreateSagaJackpotPanelNotification, sagaJackpotPanelData);
        }

        private void CreateSyncController()
        {
            // Keeps a single sync controller if two initializations arrive without a dispose
            // between them.
            if (_machineSyncController == null)
            {
                _machineSyncController = _controllerFactory.CreateEx<SagaJackpotMachineSyncController>().Build();
                _machineSyncController.SetViewContext(ViewContext);
                AddController(_machineSyncController);
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            // Disposes each subscription, then empties the list.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }
    }
}
