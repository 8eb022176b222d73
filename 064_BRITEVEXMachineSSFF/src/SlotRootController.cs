/*
 * Runs the lifetime of a single slot machine session: it opens a lifetime scope for the game,
 * loads the content hierarchy and bootstraps the slot, then drives a result chain of preloader,
 * composite slot controller, bonus preloader and bonus game. Each stage is added as a child
 * controller, and WaitForResult hands its result to a Redirect or Process method that builds the
 * next stage or leaves for the arena. Event bus messages on the "StartStopSlot" and
 * "BRITEVEX.Machines:MachinesActivity" topics keep the top panel in step and let outside code
 * load, start, stop or restart the slot. Every exit funnels through Complete, which settles
 * GameResult once. SetScope must run before OnInitialize, because bootstrapping, resolving and
 * controller building all use the child scope.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ArtEngine.Base.ArtEngine.Loader;
using Autofac;
using ContentSystem;
using Core.Events;
using EventBus;
using EventBus.Events.Data;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using EventBus.Serializable;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Nito.AsyncEx;
using ReelsEngine.BaseGame.ReelNetAPI;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.Logging;
using SF.Common.Navigation;
using SF.Common.Screen;
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.View;
using SF.Common.View.CanvasFactory;
using SF.Common.View.Snapshot;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Commands;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Shared.Navigation.Events;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.GameState;
using BRITEVEX.Contracts.Slots;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events;
using BRITEVEX.Games.API.Events;
using BRITEVEX.Games.API.Model;
using BRITEVEX.Jackpot.API.Dto;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.Jackpot.API.Proxy;
using BRITEVEX.LeftSideBar;
using BRITEVEX.Machine.SSFF.Contracts;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Controllers;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.Controllers.PreloaderStrategy;
using BRITEVEX.Machines.Events;
using BRITEVEX.Machines.Load;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Settings;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Medals;
using BRITEVEX.Machines.Tournamania;
using BRITEVEX.Machines.UI;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Games;
using BRITEVEX.Shared.GameMode;
using BRITEVEX.Shared.Machines.Dto;

#endregion

namespace BRITEVEX.Machine.SSFF
{
    public partial class SlotRootController : UIControllerBase, ICommandFactoryAware, IIgnoredCancellable, ICancellable
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("SlotRootController", null);
        /// <summary>
        /// Settled by Complete through TrySetResult, so GameResult gets the first result only and
        /// later results are ignored.
        /// </summary>
        private readonly TaskCompletionSource<ResultBase> _gameResult = new TaskCompletionSource<ResultBase>();

        /// <summary>
        /// Holds the subscriptions made in OnInitialize, apart from _subscriptions, which are made
        /// in the constructor. OnDispose releases both lists.
        /// </summary>
        private readonly List<IDisposable> _eventSubscriptions = new List<IDisposable>();
        private readonly OfflineModeOptions _standMode;
        /// <summary>
        /// The same object as this, held through the base type so that AddController, WaitForResult
        /// and RemoveController calls go through ControllerBase.
        /// </summary>
        private readonly ControllerBase _controllerBase;
        private readonly Game _game;
        private readonly IPririTix _pririTix;
        private readonly IMiniGameFactory _miniGameFactory;
        private readonly InvisibleOverlayFactory _invisibleOverlayFactory;
        private readonly GameContentProvider _gameContentProvider;
        private readonly GameContentProviderV3 _gameContentProviderV3;
        private readonly ControllerFactory _controllerContext;
        private readonly ICommandFactory _commandFactory;
        private readonly IContentProvider _contentProvider;
        private readonly MachinesViewContext.Factory _viewContextFactory;
        private readonly INavigationStack _navigationStack;
        private readonly TouchHook.Factory _touchHookFactory;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ModulesOrchestrator _modulesOrchestrator;
        private readonly MachinesEventAggregatorAdapter _machinesEventAggregatorAdapter;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ICanvasFactoryRegister _canvasFactoryRegister;
        private readonly IFeatureProvider _featureProvider;
        private readonly IBalanceProvider _balanceProvider;
        private readonly DynamicConfig.IDynamicConfig _dynamicConfig;
        private readonly ScreenManager _screenManager;
        private readonly MachineGamerSettings _machineGamerSettings;
        private readonly IEventBusService _eventBusService;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly GameScopeOwner _scopeOwner;
        private readonly ConfigLoader _jsonLoader;
        private readonly IApplicationStateHolder _applicationStateHolder;
        private readonly GetJackpotEligibilityApiProxy _eligibilityApiProxy;
        /// <summary>
        /// Null until the first Complete call; after that it records the type of the result that
        /// won, for the warning about a second result.
        /// </summary>
        private Type _completeResultType;
        private SnapshotBackNode _snapshotBack;
        private ContainerNode _rootView;
        private ContainerNode _gameView;
        private ContainerNode _topPanelView;
        private IDisposable _overlay;
        private IDisposable _slotResultToken;
        private ISlotPreloaderController _slotPreloaderController;
        private SlotCompositeController _slotController;
        private ContentHierarchy _slotContentHierarchy;
        private MachinesContentProvider _machinesContentProvider;
        /// <summary>
        /// Keyed by game id string. SlotBootstrap fills it from _compositeSlotContentHierarchy
        /// under the same keys, so GetContentHierarchy must run first.
        /// </summary>
        private readonly Dictionary<string, MachinesContentProvider> _compositeMachinesContentProvider = new Dictionary<string, MachinesContentProvider>();
        private readonly Dictionary<string, ContentHierarchy> _compositeSlotContentHierarchy = new Dictionary<string, ContentHierarchy>();
        private ILifetimeScope _childScope;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// -1 means the scope tag carries no number suffix, as chosen in SetScope; the value is
        /// also passed on to the composite slot controller.
        /// </summary>
        private int _slotNumber;
        private TouchHook _machineTouchHook;
        private readonly string[] _gameIds = Array.Empty<string>();
        private ISlotData _slotData;
        /// <summary>
        /// Resolved from the child scope on every access, so it is usable only between SetScope and
        /// OnDispose, which nulls _childScope.
        /// </summary>
        private ISnapshotInteractor SnapshotInteractor => _childScope.Resolve<ISnapshotInteractor>();

        /// <summary>
        /// GameInfo, IsW4, ContestId and Room are public fields that must be set before SetScope
        /// and OnInitialize, since both read GameInfo straight away.
        /// </summary>
        public GameModel GameInfo;
        public bool IsW4;
        public long ContestId;
        public ArenaRoom Room;

        public SlotRootController(Game game, IPririTix pririTix, IMiniGameFactory miniGameFactory,
            IOverlayFactory overlayFactory, InvisibleOverlayFactory invisibleOverlayFactory,
            GameContentProvider gameContentProvider,
            GameContentProviderV3 gameContentProviderV3, ControllerFactory controllerContext,
            IContentProvider contentProvider, IUIFactory uiFactory,
            MachinesViewContext.Factory viewContextFactory, INavigationStack navigationStack,
            TouchHook.Factory touchHookFactory,
            ICommandFactory commandFactory,
            IFeatureProvider featureProvider,
            IBalanceProvider balanceProvider,
            DynamicConfig.IDynamicConfig dynamicConfig, ScreenManager screenManager,
            MachineGamerSettings machineGamerSettings,
            IEventBusService eventBusService, ModulesOrchestrator modulesOrchestrator,
            MachinesEventAggregatorAdapter machinesEventAggregatorAdapter, GenericCommandProxy commandProxy,
            ICanvasFactoryRegister canvasFactoryRegister, ConfigLoader jsonLoader,
            IApplicationStateHolder applicationStateHolder,
            GameScopeOwner scopeOwner, OfflineModeOptions standMode, SlotomaniaAnalytics analytics,
            GetJackpotEligibilityApiProxy eligibilityApiProxy)
            : base(uiFactory, overlayFactory)
        {
            // The constructor only stores its dependencies and subscribes to bus events; all scene
            // and content work waits until OnInitialize.
            _controllerBase = this;
            _game = game;
            _pririTix = pririTix;
            _miniGameFactory = miniGameFactory;
            _invisibleOverlayFactory = invisibleOverlayFactory;
            _gameContentProvider = gameContentProvider;
            _gameContentProviderV3 = gameContentProviderV3;
            _controllerContext = controllerContext;
            _contentProvider = contentProvider;
            _viewContextFactory = viewContextFactory;
            _navigationStack = navigationStack;
            _touchHookFactory = touchHookFactory;
            _commandFactory = commandFactory;
            _featureProvider = featureProvider;
            _balanceProvider = balanceProvider;
            _dynamicConfig = dynamicConfig;
            _screenManager = screenManager;
            _machineGamerSettings = machineGamerSettings;
            _eventBusService = eventBusService;
            _modulesOrchestrator = modulesOrchestrator;
            _machinesEventAggregatorAdapter = machinesEventAggregatorAdapter;
            _commandProxy = commandProxy;
            _canvasFactoryRegister = canvasFactoryRegister;
            _overlayFactory = overlayFactory;
            _jsonLoader = jsonLoader;
            _applicationStateHolder = applicationStateHolder;
            _scopeOwner = scopeOwner;
            _standMode = standMode;
            _analytics = analytics;
            _eligibilityApiProxy = eligibilityApiProxy;

            // These subscriptions exist from construction, before any slot controller does, so the
            // Load, Unload, Start, Stop and Restart handlers assume _slotController has already
            // been set by ProcessSlotPreloaderComplete.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Start",
                OnSlotStart));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Load",
                OnSlotLoad));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Unload",
                OnSlotUnload));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Stop",
                OnSlotStop));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "Restart",
                OnSlotRestart));
            // The lambda reads Room when the event arrives, not when it subscribes, so a Room
            // assigned after construction is still used.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby",
                () => BackToArena(room: Room)));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Jackpots", "RunJackpotMinigame",
                OnJackpotStart));
        }

        /// <summary>
        /// Opens the game's child lifetime scope under a tag built from GameInfo.GameId, e.g.
        /// GameId 123 with no argument gives tag 123, while number 2 gives "123_2". It then
        /// announces StartTournamania with the current GameInfo.
        /// </summary>
        public void SetScope(int number = -1)
        {
            _childScope = number == -1
                ? _scopeOwner.GameScope.BeginLifetimeScope(GameInfo.GameId)
                : _scopeOwner.GameScope.BeginLifetimeScope(string.Concat(GameInfo.GameId, '_', number));

            // The base Scope and _childScope point at the same scope; OnDispose disposes both and
            // nulls them.
            Scope = _childScope;
            _slotNumber = number;
            _eventBusService.Publish<StartTournamaniaDto>("BRITEVEX.Machines:MachinesActivity",
                "StartTournamania", new StartTournamaniaDto
                {
                    GameInfo = GameInfo
                });
        }

        public Task<ResultBase> GameResult => _gameResult.Task;

        public ICommandFactory CommandFactory => _commandFactory;

        #region Controller Events

        #region Bootstrap

        /// <summary>
        /// Builds the content providers and registers the slot's types into the child scope. The
        /// event aggregator and snapshot interactors are resolved only after RegisterTypes has run.
        /// </summary>
        private void SlotBootstrap()
        {
            _machinesContentProvider = new MachinesContentProvider(_slotContentHierarchy);
            foreach (var gameId in _gameIds)
            {
                _compositeMachinesContentProvider.Add(gameId,
                    new MachinesContentProvider(_compositeSlotContentHierarchy[gameId]));
                // Each composite game's provider is attached to the root provider under its id
                // parsed as an int, so a non-numeric id makes Convert.ToInt32 throw a
                // FormatException.
                _machinesContentProvider.AddContentProvider(Convert.ToInt32(gameId),
                    _compositeMachinesContentProvider[gameId]);
            }

            // The config loader reads from the config folder of the root provider, cast to
            // ContentProvider to reach Get.
            _jsonLoader.Init(((ContentProvider)_machinesContentProvider).Get(_machinesContentProvider.GetConfigFolder()));

            _slotData = _pririTix.GetSlotData(GameInfo.GameId);
            // Passes the ids the bootstrapper needs as longs; ContestId stays whatever value was
            // assigned to the public field, possibly its default of 0.
            var config = new Dictionary<string, long>
            {
                {"gameId", GameInfo.GameId},
                {"contestId", ContestId},
                {"resourceId", GameInfo.ResourceId}
            };
            var slotComponentsConfigurationHolder = new SlotBootstrapper(_slotData, _childScope, GameInfo,
                _featureProvider, _miniGameFactory, _pririTix, _machinesContentProvider, config, _standMode,
                _gameIds);
            slotComponentsConfigurationHolder.RegisterTypes();
            // The adapter is bound to the aggregator from this game's child scope, so bus traffic
            // reaches this session's slot; OnDispose disposes the adapter.
            var adapter = _childScope.Resolve<MachinesEventAggregator>();
            _machinesEventAggregatorAdapter.Bind(adapter);

            // Both the game-scope interactor and the child-scope one are initialized over the same
            // _snapshotBack node.
            var initializableSnapshot = _scopeOwner.GameScope.Resolve<ISnapshotInteractor>();
            var slotSnapshot = _childScope.Resolve<ISnapshotInteractor>();

            initializableSnapshot.Initialize(_snapshotBack);
            slotSnapshot.Initialize(_snapshotBack);
        }

        /// <summary>
        /// Builds the root content hierarchy, then one per composite game id. For the root game the
        /// V3 path passes GameInfo.IsEmbedded, while the older path and every composite hierarchy
        /// pass false.
        /// </summary>
        private void GetContentHierarchy()
        {
            _slotContentHierarchy = IsResourcesV3()
                ? _gameContentProviderV3.CreateContentHierarchy(GameInfo.ResourceId, GameInfo.IsEmbedded)
                : _gameContentProvider.CreateContentHierarchy(GameInfo.ResourceId, false);

            foreach (var gameId in _gameIds)
            {
                var slotContentHierarchy = IsResourcesV3()
                    ? _gameContentProviderV3.CreateContentHierarchy(Convert.ToInt32(gameId), false)
                    : _gameContentProvider.CreateContentHierarchy(Convert.ToInt32(gameId), false);
                _compositeSlotContentHierarchy.Add(gameId, slotContentHierarchy);
            }
        }

        /// <summary>
        /// Starts from GameInfo.IsV3 and changes it only in full offline stand mode. There, a game
        /// marked V3 is checked again through StandModeResourceVersionHelper against the child
        /// scope. A game with IsV3 false stays false in every mode.
        /// </summary>
        private bool IsResourcesV3()
        {
            var isResourcesV3 = GameInfo.IsV3;
            if (GameInfo.IsV3 && _standMode.On && _standMode.FullOffline) //offline stand mode
                isResourcesV3 = StandModeResourceVersionHelper.IsResourcesV3(_childScope, GameInfo.GameId);
            return isResourcesV3;
        }

        /// <summary>
        /// Builds the game preloader in the child scope, on a child view context over _gameView,
        /// with its strategy resolved from the child scope. It is only stored here; OnStart adds it
        /// as a child controller.
        /// </summary>
        private void StartPreloader()
        {
            void SetupSlotPreloaderStrategy(MachineGamePreloaderController c)
            {
                c.Strategy = _childScope.Resolve<SlotPreloaderStrategy>();
            }

            _slotPreloaderController = _controllerContext
                .CreateEx<MachineGamePreloaderController>(_childScope)
                .WithContext(ViewContext.CreateChild())
                .WithCanvas(_gameView)
                .Set((Action<MachineGamePreloaderController>) SetupSlotPreloaderStrategy)
                .Build();
        }

        #endregion

        #region Me

        /// <summary>
        /// Runs once before OnStart. The state is marked InSlot before the scene and content are
        /// set up, and _snapshotBack and _rootView must be in place by the time the view context
        /// and touch hook are built over them.
        /// </summary>
        protected override void OnInitialize()
        {
            // Binds this controller under the SlotCompositeController tag; OnDispose unbinds the
            // same tag.
            _modulesOrchestrator.BindControllerToTag(this, nameof(SlotCompositeController));

            _eventBusService.PublishSimple("StartStopSlot", "SlotRootControllerBindedToTag");
            Log.Info(LogCategory.Machine | LogCategory.Init, $"Start slot |SlotId = {GameInfo.GameId}|");

            _analytics.LogEvent(MachineLoadingEvents.MachineStartLoadEvent(GameInfo.GameId));

            _applicationStateHolder.ApplicationState = ApplicationState.InSlot;
            InitSlotScene();
            base.ViewContext = _viewContextFactory.Invoke(_snapshotBack);

            _machineTouchHook = _touchHookFactory.Invoke("MachineTouchHook", _rootView);

            // Unhooked in OnDispose; each projection change resets the snapshot node.
            _screenManager.ProjectionChanged += OnProjectionChanged;

            // Only an IOException is caught here; any other exception from building the content
            // hierarchy propagates out of OnInitialize.
            try
            {
                GetContentHierarchy();
            }
            catch (IOException e)
            {
                _eventBusService.SerializeAndPublish(
                    "BRITEVEX.Machine.SSFF", "MachineInitializeError",
                    new SlotGameInfoDto()
                        {gameId = GameInfo.GameId});

                Log.Error(LogCategory.Machine | LogCategory.Init,
                    $"Error while creating content hierarchy for game {GameInfo.GameId} with error: {e.Message}");
                // Cancel is marshalled onto the game's context instead of being called inline. The
                // return skips bootstrap, preloader creation and the jackpot and tournament
                // subscriptions.
                ContextMarshaller.MarshalAsync(_game, Cancel);
                return;
            }

            SlotBootstrap();
            StartPreloader();
            // The jackpot requestor gets its timeout from dynamic config, read as a float in
            // milliseconds.
            var worstJpRequestTimeout = _dynamicConfig.Get<float>("jackpot:machine_timeout_ms");
            _commandProxy.Execute("BRITEVEX.Jackpots", "StartJackpotRequestor",
                worstJpRequestTimeout);
            // A Tournamania back-to-arena always goes to TournamaniaRoom with ArenaRoom as the
            // room, whatever Room holds.
            _eventSubscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Tournamania",
                "BackToTournamaniaArena",
                () => BackToArena(ArenaDestination.TournamaniaRoom, ArenaRoom.ArenaRoom)));
            _eventSubscriptions.Add(_eventBusService.Subscribe<SwitchGameEvent>("BRITEVEX.Shared:Games",
                "SwitchGame", OnSwitchGame));

            // Sets a static flag from dynamic config, so it affects every MedalsDataBulder user,
            // not just this session.
            MedalsDataBulder.IsMeritsServiceEnabled = _dynamicConfig.Get<bool>("other:is_merits_service_enabled");
        }

        /// <summary>
        /// Attaches the snapshot node to the canvas and starts the chain by adding the preloader
        /// built in StartPreloader and routing its result to Redirect.
        /// </summary>
        protected override void OnStart()
        {
            _navigationStack.Register(this);
            Canvas.AddChild(_snapshotBack);
            _eventBusService.Publish<int>("StartStopSlot", "SlotRootControllerStarted", GameInfo.GameId);
            AddController(_slotPreloaderController.GetControllerBase);
            _controllerBase.WaitForResult(_slotPreloaderController.PreloaderResult1, Redirect);
            Log.Info("Run WaitForResult in SlotRootController.OnStart");
        }

        /// <summary>
        /// Tells the top panel first, then loads the slot. This needs _slotController, which exists
        /// only after the preloader completes.
        /// </summary>
        private void OnSlotLoad()
        {
            _eventBusService.PublishSimple("StartStopSlot", "TopPanelLoad");
            _slotController.Load();
        }

        private void OnSlotUnload()
        {
            _eventBusService.PublishSimple("StartStopSlot", "TopPanelUnload");
            _slotController.Unload();
            // Also unloads the shared "MachineIcons" content from the general content provider.
            _contentProvider.Unload("MachineIcons");
        }

        /// <summary>
        /// Stops and then starts the slot in sequence. As async void it returns to the bus at the
        /// first await, and any exception is not seen by the caller.
        /// </summary>
        private async void OnSlotRestart()
        {
            await _slotController.StopAsync();
            await _slotController.StartAsync();
        }

        /// <summary>
        /// After the slot starts, a new WaitForResult is set up so the slot's next result is routed
        /// again.
        /// </summary>
        private async void OnSlotStart()
        {
            _eventBusService.PublishSimple("StartStopSlot", "TopPanelStart");
            await _slotController.StartAsync();
            Log.Info("Run WaitForResult in SlotRootController.OnSlotStart()");
            _controllerBase.WaitForResult(_slotController.SlotResult, RedirectSlotCompositeControllerResult);
        }

        private async void OnSlotStop()
        {
            _eventBusService.PublishSimple("StartStopSlot", "TopPanelStop");
            await _slotController.StopAsync();
        }

        /// <summary>
        /// Maps the game preloader's outcome: cancel or stop goes back to the default arena, and
        /// completion moves on to building the slot. Any other result type publishes
        /// ExceptionDuringMachinePreload and then throws NotSupportedException.
        /// </summary>
        public Task Redirect(IPreloaderResult result)
        {
            switch (result)
            {
                case PreloaderController<SlotPreloaderResult>.CancelResult _:
                case PreloaderController<SlotPreloaderResult>.StopResult _:
                    return RedirectToDefaultArenaTask();
                case PreloaderController<SlotPreloaderResult>.CompleteResult completeResult:
                    return ProcessSlotPreloaderComplete(completeResult.PreloaderResult);
            }


            _eventBusService.SerializeAndPublish(
                "BRITEVEX.Machine.SSFF", "ExceptionDuringMachinePreload",
                new SlotGameInfoDto()
                    {gameId = GameInfo.GameId});

            throw new NotSupportedException();
        }

        /// <summary>
        /// Completes synchronously; the work is the BackToArena call, using the current Room and
        /// the default destination.
        /// </summary>
        private Task RedirectToDefaultArenaTask()
        {
            BackToArena(room: Room);
            return Core.Utils.TaskUtils.CompletedTask;
        }

        /// <summary>
        /// Takes the game from a completed preload to a running slot: top panel init, slot
        /// controller creation, bet and jackpot eligibility setup, and finally a wait on the slot's
        /// result.
        /// </summary>
        private async Task ProcessSlotPreloaderComplete(SlotPreloaderResult result)
        {
            // The subscription is made before InitTopPanel is published, so a reply raised during
            // the publish is not missed. Nothing after the await runs until some top panel
            // publishes EndInitTopPanel.
            var hookSubscriptionHandler = new TaskCompletionSource();

            var subsrciption = _eventBusService.SubscribeSimple("StartStopSlot", "EndInitTopPanel", () =>
            {
                // Gives the panels the machine touch hook before the slot controller is built.
                SetTouchHookToPanels();
                hookSubscriptionHandler.SetResult();
            });

            _eventBusService.PublishSimple("StartStopSlot", "InitTopPanel");

            await hookSubscriptionHandler.Task;
            subsrciption.Dispose();

            // The free spin indicator comes from the single top panel child if there is one,
            // otherwise it is null.
            _slotController = await InitSlotController(result, FindFreeSpinIndicatorInChinlderControllers());

            _eventBusService.Publish<LeftPanelControllerParameters>("BRITEVEX.Machines:MachinesActivity",
                "CompositeSlotControllerInitialized",
                new LeftPanelControllerParameters(GameInfo.GameId, ContestId));

            // OnSlotReady disposes this subscription the first time it fires, and that is when the
            // preloader is removed.
            var adapter = _childScope.Resolve<MachinesEventAggregator>();
            _slotReadySubscription = adapter
                .SlotReady.SubscribeWithToken(OnSlotReady);

            _eventBusService.Publish("TotalBet", "GetTotalBet",
                new SlotSpinDto {TotalBet = _slotController.BetManager.TotalBet});

            _controllerBase.AddController(_slotController);

            // Counts each launch that reaches this point in a persisted setting; a cancelled or
            // failed preload does not increment it.
            _machineGamerSettings.MachinesLaunchCount.Value++;

            _slotController.DispatchDivingEvent(
                new BRITEVEX.SlotEventDispatcher.SimpleEventWithId("Slotomania.Event.Bridge.UpdateEligibilityBetId", null));

            var response = result.Response;

            // The flags come from the preload response. For example, RespinLeft 0 with three free
            // spins gives respin false and free spins true, with IsScatter and IsBonus passed
            // through.
            var request = new JackpotEligibilityScreenModel(GameInfo, _slotController.BetManager.MaxTotalBet,
                _slotController.BetManager.TotalBet,
                response.Respin.RespinLeft > 0, response.FreeSpins.Count > 0,
                response.IsScatter, response.IsBonus);
            // The eligibility result is published to the top panel topic as JackpotResponse before
            // the wait on the slot result begins.
            var jpEligibility = await _eligibilityApiProxy.Execute("BRITEVEX.Jackpots",
                "GetJackpotEligibility",
                request);
            _eventBusService.Publish("StartStopSlot", "JackpotResponse", jpEligibility);

            _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "SetJackpotTotalBet");

            Log.Info("Run WaitForResult in SlotRootController.Process(PreloaderController<SlotPreloaderResult>.CompleteResult result)");
            _controllerBase.WaitForResult(_slotController.SlotResult, RedirectSlotCompositeControllerResult);
        }

        #endregion

        #region SlotController

        /// <summary>
        /// Maps the composite slot controller's outcome. Stop returns to the default arena and
        /// ToBonusGame starts the bonus preload; any other result throws NotSupportedException.
        /// </summary>
        public Task RedirectSlotCompositeControllerResult(SlotCompositeController.ResultBase result)
        {
            switch (result)
            {
                case SlotCompositeController.StopResult _:
                    return RedirectToDefaultArenaTask();
                case SlotCompositeController.ToBonusGameResult result1:
                    return ProcessSlotCompositeControllerToBonusGameResult(result1);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Freezes the current screen, builds the bonus preloader, then stops and unloads the slot.
        /// The wait on the preloader's result begins only after the invisible overlay is disposed.
        /// </summary>
        private async Task ProcessSlotCompositeControllerToBonusGameResult(SlotCompositeController.ToBonusGameResult result)
        {
            // The snapshot of _rootView is taken before the slot is stopped and unloaded, so there
            // is a still image to show while it is gone.
            await SnapshotInteractor.TakeSnapshot(_rootView, CancellationToken.None, false);

            PreloaderController<BonusPreloaderResultBase> bonusPreloaderController;
            using (_invisibleOverlayFactory.Show(_controllerBase.ViewContext))
            {
                var strategy = _childScope.Resolve<BonusPreloaderStrategy>();
                // The strategy carried by the result is used when it is non-null; otherwise one is
                // built from the bonus context, start-request flag and spin response. The resolved
                // BonusPreloaderStrategy is used only in that fallback.
                bonusPreloaderController =
                    await _controllerContext
                        .CreateEx<PreloaderController<BonusPreloaderResultBase>>(_childScope)
                        .WithContext(_controllerBase.ViewContext.CreateChild())
                        .WithCanvas(_gameView)
                        .Set((PreloaderController<BonusPreloaderResultBase> c) => c.Strategy = result.PreloaderStrategy
                            ?? strategy.CreateStrategy(GameInfo.GameId, result.BonusPreloaderContext, result.SendStartRequest
                                , result.SpinResponse))
                        .BuildAsync();

                _eventBusService.PublishSimple("StartStopSlot", "TopPanelStop");
                // The slot is stopped before it is unloaded; the bonus preloader is added only
                // once both have finished.
                await _slotController.StopAsync();
                _slotController.Unload();

                _controllerBase.AddController(bonusPreloaderController);
            }

            Log.Info("Run WaitForResult in SlotRootController.Process(SlotController.ToBonusGameResult result)");
            _controllerBase.WaitForResult(bonusPreloaderController.PreloaderResult,
                RedirectBonusPreloaderResult);
        }

        #endregion

        #region BonusPreloader

        /// <summary>
        /// Cancel goes to the default arena, stop returns to the slot without a bonus, and
        /// completion starts the bonus game; any other result throws NotSupportedException.
        /// </summary>
        private Task RedirectBonusPreloaderResult(PreloaderController<BonusPreloaderResultBase>.ResultBase result)
        {
            switch (result)
            {
                case PreloaderController<BonusPreloaderResultBase>.CancelResult _:
                    return RedirectToDefaultArenaTask();
                case PreloaderController<BonusPreloaderResultBase>.StopResult stopResult:
                    return ProcessBonusPreloaderStop(stopResult);
                case PreloaderController<BonusPreloaderResultBase>.CompleteResult completeResult:
                    return ProcessCompleteBonusPreloader(completeResult);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Builds the bonus game from the preloader's result, with its bonus id and the game id. It
        /// swaps the game in for the preloader in one RemoveAndAdd, then waits on BonusResult.
        /// </summary>
        private async Task ProcessCompleteBonusPreloader(PreloaderController<BonusPreloaderResultBase>.CompleteResult result)
        {
            var bonusGame = await _controllerContext
                .CreateEx<BonusGameController>(_childScope)
                .WithContext(_controllerBase.ViewContext)
                .WithCanvas(_gameView)
                .Set((BonusGameController c) => c.GameParams = result.PreloaderResult)
                .Set((BonusGameController c) => c.GameId = GameInfo.GameId)
                .Set((BonusGameController c) => c.BonusId =
                    result.PreloaderResult.BonusId)
                .BuildAsync();

            _controllerBase.RemoveAndAdd(result.Controller, bonusGame);

            _eventBusService.PublishSimple("StartStopSlot", "TopPanelStart");

            Log.Info("Run WaitForResult in SlotRootController.Process(PreloaderController<BonusPreloaderResultBase>.CompleteResult result)");
            _controllerBase.WaitForResult(bonusGame.BonusResult, RedirectBonusGameController);
        }

        /// <summary>
        /// Used when the bonus preload stops: it reloads and restarts the slot that was unloaded
        /// for the bonus, and reports an empty bonus result to it.
        /// </summary>
        private async Task ProcessBonusPreloaderStop(PreloaderController<BonusPreloaderResultBase>.StopResult result)
        {
            _controllerBase.RemoveController(result.Controller);

            // The current snapshot is kept as a texture while Load runs under the overlay and is
            // removed once the load finishes.
            SnapshotInteractor.AddCurrentSnapshotToTexture();
            using (_overlayFactory.Show(_controllerBase.ViewContext))
            {
                await Core.Utils.TaskUtils.Run(() => _slotController.Load());
            }

            SnapshotInteractor.RemoveSnapshot();

            _eventBusService.PublishSimple("StartStopSlot", "TopPanelStart");

            await _slotController.StartAsync();
            // Reports an empty bonus: id 0, win 0, WinType.Undefined, no share and no responses,
            // tied to the slot's own stop token.
            await _slotController.SetBonusResult(0, 0, WinType.Undefined, false, null, null,
                _slotController.StopToken);

            Log.Info("Run WaitForResult in SlotRootController.Process(PreloaderController<BonusPreloaderResultBase>.StopResult result)");
            _controllerBase.WaitForResult(_slotController.SlotResult, RedirectSlotCompositeControllerResult);
        }

        #endregion

        #region BonusGameController

        /// <summary>
        /// Passes the bonus outcome to the slot and removes the bonus controller. The slot is
        /// reloaded only when no further bonus is queued or running, and the slot's result is
        /// waited on again.
        /// </summary>
        private async Task ProcessBonusGameControllerComplete(BonusGameController.CompleteResult result)
        {
            // The bonus controller's stop token is used for SetBonusResult, and for the ended
            // event unless the slot is restarted below.
            var token = result.Controller.StopToken;
            await _slotController.SetBonusResult(
                result.BonusId,
                result.TotalWin,
                result.WinType,
                result.Share,
                result.LastBonusResponse,
                result.LastScatterResponse,
                token);

            // If this root controller is being stopped, it returns early and leaves the bonus
            // controller in place and no result wait armed.
            if (_controllerBase.StopToken.IsCancellationRequested) return;

            _controllerBase.RemoveController(result.Controller);

            // The command factory is pointed at the child scope before the feature provider is
            // fetched from it.
            _commandFactory.WithScope(_childScope);

            var featureAvailabilityByIdProvider = _commandFactory.Get<IFeatureAvailabilityByIdProvider>();

            // For example, with a second bonus queued the slot stays unloaded and the ended event
            // carries the bonus controller's token. With none queued or running, the slot is
            // reloaded and started and the token becomes the slot's StopToken.
            if (!featureAvailabilityByIdProvider.HasNextFeature(FeatureKey.BonusGame) &&
                !featureAvailabilityByIdProvider.IsFeatureRunning(FeatureKey.BonusGame))
            {
                SnapshotInteractor.AddCurrentSnapshotToTexture();
                using (_overlayFactory.Show(_controllerBase.ViewContext))
                    await Core.Utils.TaskUtils.Run(() => _slotController.Load());
                SnapshotInteractor.RemoveSnapshot();

                await _slotController.StartAsync();
                token = _slotController.StopToken;
            }
            // The final false is passed as the last constructor argument of BonusGameEndedEvent.
            _controllerBase.DispatchDivingEvent(new BonusGameEndedEvent(
                result.BonusId,
                result.TotalWin,
                result.WinType,
                result.LastBonusResponse,
                result.LastScatterResponse,
                token,
                false));

            Log.Info("Run WaitForResult in SlotRootController.Process(BonusGameController.CompleteResult result)");
            _controllerBase.WaitForResult(_slotController.SlotResult, RedirectSlotCompositeControllerResult);
        }

        /// <summary>
        /// A replayed bonus always sends a start request, which is the literal true here. Its
        /// preloader result goes back through RedirectBonusPreloaderResult.
        /// </summary>
        private async Task ProcessReplayBonus(BonusGameController.ReplayBonusResult result)
        {
            PreloaderController<BonusPreloaderResultBase> bonusPreloaderController;
            using (_invisibleOverlayFactory.Show(_controllerBase.ViewContext))
            {
                // The replay strategy is always built from the resolved BonusPreloaderStrategy;
                // unlike the first bonus entry, no strategy supplied by the result is used.
                var strategy = _childScope.Resolve<BonusPreloaderStrategy>();
                bonusPreloaderController =
                    await _controllerContext
                        .CreateEx<PreloaderController<BonusPreloaderResultBase>>(_childScope)
                        .WithContext(_controllerBase.ViewContext.CreateChild())
                        .WithCanvas(_gameView)
                        .Set((PreloaderController<BonusPreloaderResultBase> c) =>
                            c.Strategy = strategy.CreateStrategy(GameInfo.GameId, result.BonusPreloaderContext, true
                                , result.SpinResponse))
                        .BuildAsync();

                // Checked after the awaited build. If this controller died meanwhile, it returns
                // without adding the new preloader and without waiting on it.
                if (!IsControllerAlive)
                    return;

                _eventBusService.PublishSimple("StartStopSlot", "TopPanelStop");
                // Swaps the finished bonus game controller for the new preloader in one step.
                _controllerBase.RemoveAndAdd(result.Controller, bonusPreloaderController);
            }

            Log.Info("Run WaitForResult in SlotRootController.Process(BonusGameController.ReplayBonusResult result)");
            _controllerBase.WaitForResult(bonusPreloaderController.PreloaderResult,
                RedirectBonusPreloaderResult);
        }

        #endregion

        #region Tools

        /// <summary>
        /// Builds the composite slot controller in the child scope, on this controller's own view
        /// context over _gameView. It copies contest, touch hook, stand mode, slot number and IsW4,
        /// and sets the free spin indicator inside the preloader's GameEnvironment.
        /// </summary>
        private Task<SlotCompositeController> InitSlotController(SlotPreloaderResult preloaderResult, IFreeSpinIndicator topFreeSpinIndicator)
        {
            return _controllerContext
                .CreateEx<SlotCompositeController>(new SlotCompositeController.Parameters(GameInfo.GameId),
                    _childScope)
                .WithContext(ViewContext)
                .WithCanvas(_gameView)
                .Set((SlotCompositeController c) =>
                {
                    c.Params = preloaderResult;
                    // The indicator can be null when no top panel child was found.
                    c.Params.GameEnvironment.PrimaryFreeSpinIndicator = topFreeSpinIndicator;
                    c.Scope = _childScope;
                })
                .Set((SlotCompositeController c) => c.SetScopeForSlotController(_childScope))
                .Set((SlotCompositeController c) => c.ContestId = ContestId)
                .Set((SlotCompositeController c) => c.MachineTouchHook = _machineTouchHook)
                .Set((SlotCompositeController c) => c.StandMode = _standMode)
                .Set((SlotCompositeController c) => c.SlotNumber = _slotNumber)
                .Set((SlotCompositeController c) => c.IsW4 = IsW4)
                .BuildAsync();
        }

        /// <summary>
        /// Events handled here return true, so the base handler does not see them. For example, a
        /// CollectFreeSpinsEvent with amount 5 calls BackToArena(FreeSpins, Room, 5), while
        /// GoToClasicRoomEvent keeps the default ArenaRoom destination.
        /// </summary>
        protected override bool HandleEvent(Core.Controllers.Infra.Events.IEvent e)
        {
            switch (e)
            {
                case RequestGameOrientationEvent ev:
                    _eventBusService.Publish("StartStopSlot", "TopPanelSetOrientation",
                        new StartSlotDtoEvent {Orientation = ev.Orientation});
                    return true;
                case OpenArenaEvent ev:
                    BackToArena(ev.Destination, Room);
                    return true;
                case GoToClasicRoomEvent _:
                    BackToArena(room: ArenaRoom.ClasicRoom);
                    return true;
                case CollectFreeSpinsEvent ev:
                    BackToArena(ArenaDestination.FreeSpins, Room, ev.FreeSpinsAmount);
                    return true;
                // The level-up animation runs as async void, so the event returns true at once and
                // Complete is called on it later.
                case ShowLevelUpAnimationOnTopPanel _:
                    ShowTopPanelLevelUpAnimation(e as ShowLevelUpAnimationOnTopPanel);
                    return true;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Every child controller that implements IFaceliftMachinesTopPanel gets the same machine
        /// touch hook.
        /// </summary>
        private void SetTouchHookToPanels()
        {
            foreach (var controller in _childControllers.FindAll(o => o is IFaceliftMachinesTopPanel))
                ((IFaceliftMachinesTopPanel)controller).SetTouchHook(_machineTouchHook);
        }

        /// <summary>
        /// The subscription is made before the start message is published, so a reply raised during
        /// the publish is not missed. showEvent.Complete runs only after
        /// TopPanelShowLevelUpAnimationEnd arrives.
        /// </summary>
        private async void ShowTopPanelLevelUpAnimation(ShowLevelUpAnimationOnTopPanel showEvent)
        {
            var completionTask = new TaskCompletionSource();
            var subscriptioin = _eventBusService.SubscribeSimple("StartStopSlot", "TopPanelShowLevelUpAnimationEnd", () =>
            {
                completionTask.SetResult();
            });
            _eventBusService.PublishSimple("StartStopSlot", "TopPanelShowLevelUpAnimationStart");

            await completionTask.Task;
            subscriptioin.Dispose();
            showEvent.Complete();
        }


        /// <summary>
        /// Picks the arena to open. Adventure room wins over social lift, which wins over the
        /// default; with both flags true the destination is AdventureRoom.
        /// </summary>
        public virtual void Cancel()
        {
            if (GameInfo.IsAdventureRoom)
            {
                DispatchDivingEvent(new OpenArenaEvent(ArenaDestination.AdventureRoom));
                return;
            }

            if (GameInfo.IsSocialLiftEnabled)
            {
                DispatchDivingEvent(new OpenArenaEvent(ArenaDestination.StarterRoom));
                return;
            }

            DispatchDivingEvent(OpenArenaEvent.Default);
        }

        #endregion

        #endregion

        #region Others

        private IDisposable _slotReadySubscription;

        /// <summary>
        /// Runs on the first SlotReady. It disposes its own subscription so it fires only once,
        /// removes the game preloader and shows the top panel.
        /// </summary>
        private void OnSlotReady()
        {
            Monosyne.Ext.TypeExtensions.DisposeIfNotNull(_slotReadySubscription);
            _controllerBase.RemoveController(_slotPreloaderController.GetControllerBase);
            _slotPreloaderController = null;
            _topPanelView.Visible = true;

            _eventBusService.SerializeAndPublish(
                "BRITEVEX.Machine.SSFF", "MachineReadyForSpin",
                new SlotGameInfoDto()
                    {gameId = GameInfo.GameId});
        }

        /// <summary>
        /// Each RunJackpotMinigame makes a one-shot subscription to the slot result on the bus;
        /// OnSlotResult disposes it when the first result arrives.
        /// </summary>
        private void OnJackpotStart()
        {
            _slotResultToken = _eventBusService.Subscribe<SlotCompositeController.ResultBase>(
                "BRITEVEX.Machines:MachinesActivity", "OnSlotResult", OnSlotResult);
        }

        private void OnSlotResult(SlotCompositeController.ResultBase result)
        {
            Monosyne.Ext.TypeExtensions.DisposeIfNotNull(_slotResultToken);

            // Routes the bus result the same way as a result from the slot controller itself; the
            // returned task is not awaited.
            RedirectSlotCompositeControllerResult(result);
        }

        /// <summary>
        /// Undoes what OnStart set up: it detaches the snapshot node, drops the slot-ready
        /// subscription and unregisters from navigation.
        /// </summary>
        protected override void OnStop()
        {
            _eventBusService.Publish<int>("StartStopSlot", "SlotRootControllerStopped", GameInfo.GameId);
            Monosyne.Ext.TypeExtensions.DisposeIfNotNull(_slotReadySubscription);
            Canvas.RemoveChild(_snapshotBack);
            _navigationStack.Unregister(this);
        }

        /// <summary>
        /// Releases subscriptions, bindings, view objects, content and scopes. Several fields are
        /// disposed through DisposeIfNotNull, and both scope references are disposed and set to
        /// null.
        /// </summary>
        protected override void OnDispose()
        {
            Monosyne.Ext.TypeExtensions.DisposeIfNotNull(_slotResultToken);
            _subscriptions.DisposeAll();
            _jsonLoader?.Clean();
            _machinesEventAggregatorAdapter.DisposeIfNotNull();
            _modulesOrchestrator.UnbindFromTag(nameof(SlotCompositeController));
            _canvasFactoryRegister.UnRegisterFactory(nameof(SlotCompositeController));
            _eventSubscriptions.DisposeAll();
            Monosyne.Ext.TypeExtensions.DisposeIfNotNull(_overlay);
            _machineTouchHook.DisposeIfNotNull();
            _screenManager.ProjectionChanged -= OnProjectionChanged;
            _snapshotBack.DisposeIfNotNull();
            ViewContext.DisposeIfNotNull();
            _machinesContentProvider.DisposeIfNotNull();

            // The child scope and the base Scope hold the same object after SetScope; both
            // references are disposed and cleared.
            _childScope?.Dispose();
            _childScope = null;
            Scope?.Dispose();
            Scope = null;

            _slotController.DisposeIfNotNull();
            _slotController = null;
        }

        #endregion

        /// <summary>
        /// Switching game ends this session with a SwitchToGameResult carrying the event.
        /// </summary>
        private void OnSwitchGame(SwitchGameEvent e)
        {
            Complete(new SwitchToGameResult(this, e));
        }

        #region Helpers

        private void OnProjectionChanged(Monosyne.RectangleF projection)
        {
            _snapshotBack.Reset();
        }

        /// <summary>
        /// Only the first result is kept: _completeResultType and the task are set once, and later
        /// calls log a warning. For example, BackToArena followed by a game switch leaves
        /// BackToArenaResult as GameResult. Completion events and the silent balance delta reset
        /// still run on every call.
        /// </summary>
        private void Complete(ResultBase result)
        {
            if (_completeResultType != null)
            {
                Log.Warn(LogCategory.Machine | LogCategory.Core,
                    $"Trying to set result {result.GetType().FullName} when it is already set to {_completeResultType.FullName}");
            }
            else
            {
                _completeResultType = result.GetType();

                Log.Info(LogCategory.Machine | LogCategory.Core,
                    $"Completing controller with result {_completeResultType.FullName}");
            }

            DispatchDivingEvent(
                new BRITEVEX.SlotEventDispatcher.SimpleEventWithId("SlotCompletingEvent", null));
            DispatchDivingEvent(GameCompleteEvent.Default);
            _balanceProvider.Balance.ResetDeltaSilent();
            _gameResult.TrySetResult(result);
        }

        /// <summary>
        /// Tells the lobby the destination as an int, shows at most one overlay by reusing
        /// _overlay, and completes with the destination, room and free spin count; with no
        /// arguments these are ArenaRoom, ArenaRoom and 0.
        /// </summary>
        private void BackToArena(ArenaDestination destination = ArenaDestination.ArenaRoom,
            ArenaRoom room = ArenaRoom.ArenaRoom, int freeSpinsCount = 0)
        {
            _eventBusService.Publish("General", "BackToLobby", (int)destination);

            _overlay = _overlay ?? OverlayFactory.Show(ViewContext);
            Complete(new BackToArenaResult(this, destination, room, freeSpinsCount));
        }


        /// <summary>
        /// Scans the child controllers for top panels. Exactly one gives its FreeSpinIndicator, and
        /// none gives null.
        /// </summary>
        private IFreeSpinIndicator FindFreeSpinIndicatorInChinlderControllers()
        {
            var topPanelControllers = _childControllers
                .Where(controller => controller is IFaceliftMachinesTopPanel)
                .ToArray();
            if (topPanelControllers.Length == 1)
            {
                return ((IFaceliftMachinesTopPanel)topPanelControllers.First()).FreeSpinIndicator;
            }

            if (topPanelControllers.Length > 1)
            {
                throw new NotImplementedException();
            }

            return null;
        }

        #endregion
    }
}
