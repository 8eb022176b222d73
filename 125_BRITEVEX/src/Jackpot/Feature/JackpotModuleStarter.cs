/*
 * Wires slot machine lifecycle events from the event bus to jackpot controllers on the machine's
 * slot controller. Start subscribes to every event, and Dispose ends those subscriptions.
 * Initialized stores the slot's parameters; a later jackpot response uses them to build and attach
 * the jackpot and announcement controllers. Loaded and Unloaded are forwarded to the announcement
 * controller, and Disposed clears the stored state and detaches both controllers. The minigame
 * events prepare the snapshot back node and then run the minigame command through the proxy,
 * signalling completion once it finishes.
 */
using System;
using System.Collections.Generic;
using Autofac;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Logging;
using SF.Common.UI.Controls;
using SF.Common.View.CanvasFactory;
using SF.Common.View.Snapshot;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Games.API.Command;
using BRITEVEX.Jackpot.API.Events;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.API.Proxy;
using BRITEVEX.Jackpot.Controller;
using BRITEVEX.Jackpot.Extensions;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Jackpot.Feature
{
    public class JackpotModuleStarter : IModuleStartable
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(JackpotModuleStarter));

        private readonly IEventBusService _eventBus;
        private readonly ModulesOrchestrator _orchestrator;
        private readonly GenericCommandProxy _commandProxy;
        private JackpotController _jackpotController;
        private JackpotAnnouncementController _jackpotAnnouncementController;
        /// <summary>
        /// Set by the jackpot response and passed to the jackpot controller as its Params; cleared
        /// on Dispose and when the slot is disposed.
        /// </summary>
        private JackpotStartGameParams _jackpotParams;
        private readonly RunJackpotMinigameProxy _runJackpotMinigameProxy;
        private readonly ISnapshotInteractor _snapshotInteractor;
        private readonly ICanvasFactoryProvider _factoryProvider;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        /// <summary>
        /// Filled from the same response event by a separate handler; only the minigame handler
        /// reads it.
        /// </summary>
        private JackpotStartGameParams _jackpot;
        /// <summary>
        /// Recorded when a jackpot controller is built and used by RunJackpot; it stays 0 until the
        /// first build.
        /// </summary>
        private int _gameId;
        /// <summary>
        /// Non-null only between the slot's Initialized and Disposed events, so its presence tells
        /// OnJackpotResponsed that a slot is ready.
        /// </summary>
        private SlotInitializedParams _slotInitializedParams;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public JackpotModuleStarter(IEventBusService eventBus, ModulesOrchestrator orchestrator, GenericCommandProxy commandProxy, RunJackpotMinigameProxy runJackpotMinigameProxy, ILifetimeScope authScope, ICanvasFactoryProvider factoryProvider, IRemoteAssetsHandler remoteAssetsHandler)
        {
            _eventBus = eventBus;
            _orchestrator = orchestrator;
            _commandProxy = commandProxy;
            _runJackpotMinigameProxy = runJackpotMinigameProxy;
            // Resolved once at construction, so the same interactor serves every minigame run.
            _snapshotInteractor = authScope.Resolve<ISnapshotInteractor>();
            _factoryProvider = factoryProvider;
            _remoteAssetsHandler = remoteAssetsHandler;
        }

        /// <summary>
        /// Clears the stored params and ends every subscription added in Start; the controllers
        /// attached to the slot are left untouched.
        /// </summary>
        public void Dispose()
        {
            _jackpotParams = null;
            _subscriptions.DisposeAll();
        }
        
        public void Start()
        {
            // Each call adds a fresh set of subscriptions, so calling Start twice would deliver
            // every event twice.
            _subscriptions.Add(_eventBus.Subscribe<SlotInitializedParams>("BRITEVEX.Machines:MachinesActivity", "Initialized",
                OnSlotInitialized));

            _subscriptions.Add(_eventBus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Loaded", OnSlotLoaded));
            _subscriptions.Add(_eventBus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Unloaded", OnSlotUnloaded));
            _subscriptions.Add(_eventBus.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Disposed", OnSlotDisposed));

            _subscriptions.Add(_eventBus.Subscribe<CashLinkJackpotParams>("BRITEVEX.Machines:CashLink", "Initialized",
                OnCashLinkInitialized));

            _subscriptions.Add(_eventBus.Subscribe<int>("General", "BackToLobby", OnBackToArena));

            _subscriptions.Add(_eventBus.SubscribeSimple("BRITEVEX.Jackpots", "ShowJackpotAnnouncement",
                ShowJackpotAnnouncement));

            _subscriptions.Add(_eventBus.Subscribe<JackpotStartGameParams>("StartStopSlot", "JackpotResponse", OnJackpotResponsed));

            _subscriptions.Add(_eventBus.SubscribeSimple("StartStopSlot", "JackpotMinigameReceived", HandleJackpotMinigameReceived));
            _subscriptions.Add(_eventBus.Subscribe<StartJackpotEvent>("StartStopSlot", "StartJackpotEventReceived", RunJackpot));
            
            // A second handler on the same response event; it keeps the params in _jackpot for
            // HandleJackpotMinigameReceived, apart from _jackpotParams.
            _subscriptions.Add(_eventBus.Subscribe<JackpotStartGameParams>("StartStopSlot", "JackpotResponse", j => _jackpot = j));
        }

        /// <summary>
        /// Controllers are built only when the feature is enabled and Initialized has already been
        /// received; a response arriving before Initialized builds nothing, and a second response
        /// replaces the previous pair of controllers.
        /// </summary>
        private void OnJackpotResponsed(JackpotStartGameParams jackpotParams)
        {
            _jackpotParams = jackpotParams;
            JackpotRepository jackpotRepository = _orchestrator.ComponentContext.Resolve<JackpotRepository>();
            if (!jackpotRepository.Feature.IsEnabled || _slotInitializedParams == null)
                return;
            
            // Any earlier controllers are removed before the new pair is added, so the slot never
            // holds two jackpot controllers at once.
            var machineCtrl = _orchestrator.GetByTag("SlotController");
            if (_jackpotController != null)
                machineCtrl.RemoveController(_jackpotController);
            if (_jackpotAnnouncementController != null)
                machineCtrl.RemoveController(_jackpotAnnouncementController);
            ICanvasFactoryProvider canvasFactoryProvider = _orchestrator.ComponentContext.Resolve<ICanvasFactoryProvider>();
            _jackpotController = InitJackpotController(_slotInitializedParams, canvasFactoryProvider);
            _jackpotAnnouncementController = InitAnnouncementController(canvasFactoryProvider);
            machineCtrl.AddController(_jackpotAnnouncementController);
            machineCtrl.AddController(_jackpotController);
        }

        private void OnBackToArena(int destination)
        {
            // Asks for the shared jackpot assets only when they are not yet available, then stops
            // the jackpot requestor synchronously on each return to the lobby.
            if (!_remoteAssetsHandler.IsAssetsAvailable("jackpot_common"))
            {
                _remoteAssetsHandler.RequestResources("jackpot_common");
            }
            _commandProxy.ExecuteSync("BRITEVEX.Jackpots", "StopJackpotRequestor");
        }

        private void OnCashLinkInitialized(CashLinkJackpotParams cashLink)
        {
            var machineCtrl = _orchestrator.GetByTag("SlotController");
            ControllerFactory cf = _orchestrator.MachinesComponentContext.Resolve<ControllerFactory>();
            var p = new CashLinkJackpotController.Parameters(cashLink.GameId, cashLink.ButtonHolder, cashLink.PanelHolder);
            // A new cash link controller is built for every event and is not kept in a field, so
            // OnSlotDisposed does not remove it.
            CashLinkJackpotController c = cf.CreateEx<CashLinkJackpotController>(p).WithContext(machineCtrl.ViewContext).Build();
            machineCtrl.AddController(c);
        }

        private void OnSlotInitialized(SlotInitializedParams param)
        {
            _slotInitializedParams = param;
        }

        private void OnSlotDisposed()
        {
            // Resets all slot-bound state, so the next response builds nothing until a new
            // Initialized arrives.
            _jackpotParams = null;
            _jackpot = null;
            _slotInitializedParams = null;

            if (_jackpotController != null)
            {
                _orchestrator.GetByTag("SlotController").RemoveController(_jackpotController);
                _jackpotController = null;
            }

            if (_jackpotAnnouncementController != null)
            {
                _orchestrator.GetByTag("SlotController").RemoveController(_jackpotAnnouncementController);
                _jackpotAnnouncementController = null;
            }
        }

        private JackpotController InitJackpotController(SlotInitializedParams param, ICanvasFactoryProvider canvasFactoryProvider)
        {
            ICanvasFactory canvasFactory = canvasFactoryProvider.ResolveFactory("SlotController");
            ContainerNode jackpotInfoView = canvasFactory.ResolveContainer((int) MachineCanvasEnum.InfoLayer4);
            ContainerNode layer = canvasFactory.ResolveContainer((int) MachineCanvasEnum.HudLayer);
            ControllerFactory cf = _orchestrator.MachinesComponentContext.Resolve<ControllerFactory>();
            // The error is only logged; the build goes on and the controller receives null Params.
            if (_jackpotParams == null)
                Log.Error(LogCategory.Application | LogCategory.Feature, "Jackpot module is not initialized properly");
            _gameId = param.GameId;
            // The controller is set up from the slot parameters before Build, takes its view
            // context from the slot and draws on the HUD layer, while its info view uses
            // InfoLayer4.
            JackpotController jackpotController = cf.CreateEx<JackpotController>()
                .Set(c =>
                {
                    c.GameId = param.GameId;
                    c.Params = _jackpotParams;
                    c.InfoScene = jackpotInfoView;
                    c.SceneHolder = param.SlotHolder;
                    c.MachineTouchHook = param.MachineTouchHook;
                })
                .WithContext(param.ViewContext)
                .WithCanvas(layer)
                .Build();
            return jackpotController;
        }

        private void OnSlotLoaded()
        {
            // The null-conditional makes a Loaded event that arrives before the controllers exist
            // a no-op; Unloaded and ShowJackpotAnnouncement behave the same way.
            _jackpotAnnouncementController?.Load();
        }

        private void OnSlotUnloaded()
        {
            _jackpotAnnouncementController?.Unload();
        }

        private JackpotAnnouncementController InitAnnouncementController(ICanvasFactoryProvider canvasFactoryProvider)
        {
            ICanvasFactory canvasFactory = canvasFactoryProvider.ResolveFactory("SlotController");
            ContainerNode canvas = canvasFactory.ResolveContainer((int) MachineCanvasEnum.FullScreenLayer5);
            ControllerFactory cf = _orchestrator.MachinesComponentContext.Resolve<ControllerFactory>();
            JackpotAnnouncementController controller = cf.CreateEx<JackpotAnnouncementController>()
                .WithCanvas(canvas)
                .Build();
            return controller;
        }

        private void ShowJackpotAnnouncement()
        {
            _jackpotAnnouncementController?.ShowAnnouncement();
        }
        
        private async void HandleJackpotMinigameReceived()
        {
            // With no minigame response, the executed event is still published, so whatever waits
            // on it is not left waiting.
            if (_jackpot?.MinigameResponse == null)
            {
                _eventBus.PublishSimple("StartStopSlot", "RunJackpotMinigameCommandExecuted");
                return;
            }

            // The snapshot interactor must be set to the machine's back node before the minigame
            // command runs.
            _snapshotInteractor.Initialize(FindSnapshotBackNode());
            var param = new RunJackpotCommandParams(_jackpot.MinigameResponse.machine_id, _jackpot.MinigameResponse);
            await _runJackpotMinigameProxy.Execute("BRITEVEX.Jackpots", "RunJackpotMinigame", param);
            // Published only after the awaited command returns.
            _eventBus.PublishSimple("StartStopSlot", "RunJackpotMinigameCommandExecuted");
        }

        private async void RunJackpot(StartJackpotEvent startEvent)
        {
            _snapshotInteractor.Initialize(FindSnapshotBackNode());
            // Uses the game id from the last controller build and the event's own response task
            // rather than _jackpot.
            var param = new RunJackpotCommandParams(_gameId, startEvent.MinigameResponseTask);
            await _runJackpotMinigameProxy.Execute("BRITEVEX.Jackpots", "RunJackpotMinigame", param);
            // Tells whoever raised the event that the minigame command has finished.
            startEvent.Complete();
        }

        private SnapshotBackNode FindSnapshotBackNode()
        {
            var canvasFactory = _factoryProvider.ResolveFactory("SlotCompositeController");
            var canvas = canvasFactory.ResolveContainer((int)CompositeControllerCanvas.SnapshotLayer);

            // Looks up the back node by id on the snapshot layer of the composite controller's
            // canvas.
            return canvas.Root.FindById<SnapshotBackNode>("MachineGameController._snapshotBack");
        }
    }
}
