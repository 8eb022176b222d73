/*
 * Watches slot machine lifecycle events on the event bus and attaches the adventures jackpot panel
 * and a machine sync controller, but only when the initialized machine belongs to a game marked as
 * an adventure room. OnStart subscribes to the machine Initialized and Disposed events.
 * Initialized looks the game up by id, adopts the machine's view context and creates both
 * children; Disposed removes them. The two child references are the shared state: a non-null value
 * means that child is live, which stops a repeated Initialized from creating duplicates and lets
 * Disposed tear down only what exists.
 */
using EventBus;
using EventBus.Extensions;
using SF.Common.Controllers.Infra;
using SF.Common.View.CanvasFactory;
using BRITEVEX.AdventuresJackpot.API.Command;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Games.API.Command;
using BRITEVEX.Games.API.Games;
using System.Collections.Generic;
using Monosyne.Ext;
using System;

namespace BRITEVEX.AdventuresJackpot.Controller
{
    public class AdventuresJackpotMachineMainController : ControllerWithResultBase<bool>
    {
        private readonly IEventBusSubscriber _eventBusSubscriber;
        private readonly ICanvasFactoryProvider _canvasFactoryProvider;
        private readonly IGamesProvider _gamesProvider;
        private readonly ICommandFactory _commandFactory;
        private readonly IControllerFactory _controllerFactory;

        /// <summary>
        /// Holds the event bus subscription tokens so OnDispose can release them all in one pass.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        
        /// <summary>
        /// Null whenever no panel is attached; CreatePanelController sets it and OnSlotDisposed
        /// clears it.
        /// </summary>
        private IControllerBase _jackpotPanelController;
        private IControllerBase _machineSyncController;

        public AdventuresJackpotMachineMainController(IEventBusSubscriber eventBusSubscriber,
            IGamesProvider gamesProvider, ICommandFactory commandFactory, ICanvasFactoryProvider canvasFactoryProvider,
            IControllerFactory controllerFactory)
        {
            _eventBusSubscriber = eventBusSubscriber;
            _gamesProvider = gamesProvider;
            _commandFactory = commandFactory;
            _canvasFactoryProvider = canvasFactoryProvider;
            _controllerFactory = controllerFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _subscriptions.Add(_eventBusSubscriber.Subscribe<SlotInitializedParams>("BRITEVEX.Machines:MachinesActivity", "Initialized", OnSlotInitialized));
            _subscriptions.Add(_eventBusSubscriber.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Disposed", OnSlotDisposed));
        }
        
        /// <summary>
        /// Each child is removed before its field is nulled, so the next Initialized event for an
        /// adventure room builds fresh ones instead of being skipped by the null checks.
        /// </summary>
        private void OnSlotDisposed()
        {
            if (_jackpotPanelController != null)
            {
                RemoveController(_jackpotPanelController);
                _jackpotPanelController = null;
            }

            if (_machineSyncController != null)
            {
                RemoveController(_machineSyncController);
                _machineSyncController = null;
            }
        }

        private void OnSlotInitialized(SlotInitializedParams parameters)
        {
            var game = _gamesProvider.GamesRepository.GetById(parameters.GameId);

            // Machines of other games get no jackpot UI, and the view context is left untouched.
            if (!game.IsAdventureRoom)
            {
                return;
            }

            // The view context must be set before the children are created, because
            // CreateSyncController hands this same ViewContext to the sync controller.
            SetViewContext(parameters.ViewContext);

            CreatePanelController();
            CreateSyncController();
        }

        private void CreatePanelController()
        {
            if (_jackpotPanelController == null)
            {
                // The panel goes into the StaticInfoHigh layer of the slot controller's canvas
                // factory.
                var canvasFactory = _canvasFactoryProvider.ResolveFactory("SlotController");
                var container = canvasFactory.ResolveContainer((int) CanvasFactoryLayer.StaticInfoHigh);
                _jackpotPanelController = _commandFactory.Get<IAdventuresJackpotPanelInitializationCommand>().TryExecute(this, container, true);
            }
        }
        
        private void CreateSyncController()
        {
            if (_machineSyncController == null)
            {
                _machineSyncController = _controllerFactory.CreateEx<AdventuresJackpotMachineSyncController>().Build();
                _machineSyncController.SetViewContext(ViewContext);
                AddController(_machineSyncController);
            }
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }
    }
}
