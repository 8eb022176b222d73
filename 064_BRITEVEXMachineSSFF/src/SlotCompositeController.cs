/*
 * Runs one slot machine inside a scene, from building its node tree to tearing it down.
 * OnInitializeEx builds the canvases and scenes, gets the slot's components from slot data, hands
 * each a shared SlotComponentContent, and attaches feature controllers and event bus
 * subscriptions. OnStartAsync wires view-context lock events to the two HoldActions and starts the
 * components in order. It then waits two frame pulses, puts the game state machine into its init
 * state and subscribes to spin requests. Events from components go through HandleEvent, which
 * drives spins, the free-spin indicator, orientation, layout and bonus hand-off; a bonus hand-off
 * completes the SlotResult task. Scope, Params and StandMode must be set before initialization.
 */
using EventBus;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using SF.Common.Controllers.Infra;
using SF.Common.Screen;
using SF.Common.View;
using SF.Common.View.CanvasFactory;
using SF.Common.View.CanvasPresenter;
using BRITEVEX.Analytics;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Items;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Contracts.SocialNetwork;
using BRITEVEX.Games.API.Command;
using BRITEVEX.Games.API.Games;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameSharing.API.Model;
// using BRITEVEX.InGameNotifications.API.EventBus.Params; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines;
using BRITEVEX.Machines.Bind;
using BRITEVEX.Machines.Controllers;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Controllers.PreloaderResults;
using BRITEVEX.Machines.Controllers.PreloaderStrategy;
using BRITEVEX.Machines.Events;
using BRITEVEX.Machines.InApps;
using BRITEVEX.Machines.MiniGames.Infra;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.PlayOnLowBet.Command;
using BRITEVEX.Machines.PlayOnLowBet.Params;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.Component;
using BRITEVEX.Machines.UI;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Shared.GameMode;
using BRITEVEX.Machines.Slots.Games.Common.MiniGame.Bonus;
using BRITEVEX.Jackpot.API.Events;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.StampCards.Api;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Params.Cashback;
using ReelsEngine.BaseGame.StateMachine;
using Core.Controllers.Infra.Events;
using Core.UI;
using Core.Utils;
using Nito.AsyncEx;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus.Extensions;
using XLog;
using Autofac;

namespace BRITEVEX.Machine.SSFF
{
    public class SlotCompositeController : ControllerWithNotifierBase
    {
        /// <summary>
        /// Holds the subscriptions opened in OnInitializeEx; OnDisposeEx disposes them together.
        /// </summary>
        private readonly List<IDisposable> _eventSubscriptions = new List<IDisposable>();
        /// <summary>
        /// Kept apart from _eventSubscriptions because it is opened in OnStartAsync and disposed in
        /// both OnStopAsync and OnDisposeEx; the null-conditional dispose covers a stop or dispose
        /// that comes before the subscription exists.
        /// </summary>
        private IDisposable _doSpinSubscription;
        /// <summary>
        /// Kept in a field so that OnDisposeEx can dispose the dispatcher placed in
        /// Params.GameEnvironment and then clear it.
        /// </summary>
        private SlotCompositeEventDispatcher _eventDispather;
        private static readonly Logger Log = LogManager.Default.GetLogger("SlotCompositeController");

        private readonly ScreenManager _screenManager;

        private readonly Game _game;
        private readonly IPririTix _pririTix;
        private readonly ControllerFactory _controllerContext;

        public readonly BetManager BetManager;
        private readonly IPropertyProvider _propertyProvider;
        private readonly IFeatureProvider _featureProvider;
        private readonly IGamesProvider _gamesProvider;
        private readonly IBalanceProvider _balanceProvider;
        private readonly MachinesViewContext.Factory _viewContextFactory;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IEventBusService _eventBusService;
        private readonly UIFactory _uiFactory;
        private readonly ModulesOrchestrator _orchestrator;

        /// <summary>
        /// One permit, so OnContextLocked and OnContextUnlocked run one at a time, across all their
        /// frame waits. If a lock is quickly followed by an unlock, the unlock waits until the lock
        /// has set Active to false, so the scene ends up active.
        /// </summary>
        private readonly AsyncSemaphore _contextSemaphore;
        private readonly int _gameId;

        /// <summary>
        /// Source behind SlotResult. OnStartAsync and SetBonusResult each replace it with a new
        /// one. SetSlotResult completes it with TrySetResult, so any later result on the same
        /// source is ignored.
        /// </summary>
        private TaskCompletionSource<ResultBase> _slotResult;
        private ICanvasFactoryRegister _canvasFactoryRegister;
        private IStampCardsStarter _stampCardsStarter;
        private GenericCommandProxy _commandProxy;
        private ICommandFactory _commandFactory;
        private ISocialNetworkProfileProvider _socialNetworkProfileProvider;
        private IMiniGameFactory _miniGameFactory;
        private ICanvasInSlotInitializer _canvasInSlotInitializer;

        private ISlotComponent[] _components;
        private ContainerNode _gameView;
        private GameStateMachine<SpinResponseEx> _gameStateMachine;
        private FreespinIndicatorFacade _freespinIndicator;
        private MachinesViewContext _gameViewContext;
        private MachinesViewContext _globalViewContext;
        private SlotInAppMessageController _inAppMessageController;

        /// <summary>
        /// Taken from slot data; wide slots are never shifted by the left side panel.
        /// </summary>
        private bool _isWideSlot;
        /// <summary>
        /// Lets OnComplete do its teardown once, though both GameCompleteEvent and OnDisposeEx call
        /// it.
        /// </summary>
        private bool _isCompleted;
        public bool IsW4 = false;
        /// <summary>
        /// When true, DoSpin skips the balance check. SetW4Grid sets it for fully offline runs.
        /// </summary>
        public bool _isBalanceTest = false;
        /// <summary>
        /// Toggles Active on the reel scene. Fed by the game view context's lock events; starts
        /// unavailable.
        /// </summary>
        private HoldAction _activeSlotHolder;
        /// <summary>
        /// Toggles Active on the whole game view. Fed by the global view context's lock events;
        /// starts unavailable.
        /// </summary>
        private HoldAction _activeSceneHolder;
        /// <summary>
        /// Picks the grid position in SetW4Grid and is passed to components as GameNumber.
        /// </summary>
        public int SlotNumber;
        private SlotScenes _slotScenes;
        private ICanvasFactory _canvasFactory;
        /// <summary>
        /// Last width from LeftPanelWidthChanged. It is reapplied after the start animation and on
        /// a return to landscape.
        /// </summary>
        private float _leftPaneWidth;

        /// <summary>
        /// The creator must set these public fields before initialization. Params supplies the game
        /// environment, response and ids that OnInitializeEx and the components read.
        /// </summary>
        public OfflineModeOptions StandMode;
        public SlotPreloaderResult Params;
        public long ContestId;
        public TouchHook MachineTouchHook;
        public ILifetimeScope _scope;

        public SlotCompositeController(
            Parameters parameters,
            ScreenManager screenManager,
            Game game, IPririTix pririTix,
            ControllerFactory controllerContext,
            BetManager betManager,
            IPropertyProvider propertyProvider,
            IFeatureProvider featureProvider,
            IGamesProvider gamesProvider,
            IBalanceProvider balanceProvider,
            MachinesViewContext.Factory viewContextFactory,
            MachinesEventAggregator machinesEventAggregator,
            SlotomaniaAnalytics analytics,
            IEventBusService eventBusService,
            UIFactory uiFactory,
            ModulesOrchestrator orchestrator,
            ICanvasFactoryRegister canvasFactoryRegister,
            IStampCardsStarter stampCardsStarter,
            GenericCommandProxy commandProxy,
            ICommandFactory commandFactory,
            ISocialNetworkProfileProvider socialNetworkProfileProvider,
            IMiniGameFactory miniGameFactory,
            ICanvasInSlotInitializer canvasInSlotInitializer)
        {
            // Only the game id is read from the parameters; the rest of the constructor stores
            // dependencies.
            _gameId = parameters.GameId;

            _screenManager = screenManager;
            _game = game;
            _pririTix = pririTix;
            _controllerContext = controllerContext;
            BetManager = betManager;
            _propertyProvider = propertyProvider;
            _featureProvider = featureProvider;
            _gamesProvider = gamesProvider;
            _balanceProvider = balanceProvider;
            _viewContextFactory = viewContextFactory;
            _machinesEventAggregator = machinesEventAggregator;
            _analytics = analytics;
            _eventBusService = eventBusService;
            _uiFactory = uiFactory;

            _contextSemaphore = new AsyncSemaphore(1);
            _orchestrator = orchestrator;
            _canvasFactoryRegister = canvasFactoryRegister;
            _stampCardsStarter = stampCardsStarter;
            _commandProxy = commandProxy;
            _commandFactory = commandFactory;
            _socialNetworkProfileProvider = socialNetworkProfileProvider;
            _miniGameFactory = miniGameFactory;
            _canvasInSlotInitializer = canvasInSlotInitializer;
        }

        public Task<ResultBase> SlotResult
        {
            // Usable only after OnStartAsync or SetBonusResult has created the source.
            // SetBonusResult replaces the source, so a caller still awaiting the earlier task does
            // not see results set later.
            get { return _slotResult.Task; }
        }

        /// <summary>
        /// Sets both the base Scope and _scope. InitializeSlotComponents later copies _scope back
        /// into Scope. Call it before initialization, because OnInitializeEx passes Scope to
        /// SlotComponents. Returns this so it can be chained.
        /// </summary>
        public SlotCompositeController SetScopeForSlotController(ILifetimeScope scope)
        {
            Scope = scope;
            _scope = scope;

            return this;
        }

        /// <summary>
        /// Creates one canvas per initialization info, each a child of _gameView, so _gameView must
        /// already exist. The factory is registered under "SlotController", which OnDisposeEx
        /// unregisters.
        /// </summary>
        private ICanvasFactory InitializeSlotFeaturesScenes()
        {
            var infos = SlotCanvasInitializationInfoProvider.GetInfo();
            var factory = new CanvasFactory();

            foreach (var info in infos)
            {
                factory.CreateWithParent(_gameView, _gameView.Game, info: info);
            }
            _canvasFactoryRegister.RegisterFactoryWithId("SlotController", factory);
            return factory;
        }


        /// <summary>
        /// Does nothing unless IsW4 is set. Scales the reel scene to 40%, clips it to the full
        /// projection and places it by SlotNumber; any other SlotNumber keeps the current position.
        /// Example with a 1920-wide projection: slot 0 at (50, 85), slot 1 at (768, 85), slot 2 at
        /// (768, height/2), slot -1 at (50, height/2).
        /// </summary>
        private void SetW4Grid(RasterizerNode reelScene)
        {
            if (IsW4)
            {
                reelScene.TransformModel.Scale = new Vector2D(0.4f, 0.4f);
                float width = _screenManager.Projection.Width;
                float height = _screenManager.Projection.Height;
                int posideltax = 50;
                int posideltay = 85;
                reelScene.RasterizerModel.Scissor = new Rectangle(0, 0, Convert.ToInt32(width), Convert.ToInt32(height));
                reelScene.RasterizerModel.ScissorEnable = true;

                // 3 slots
                if (SlotNumber == 0) { reelScene.TransformModel.Position = new Vector2D(posideltax, posideltay); }
                if (SlotNumber == 1) { reelScene.TransformModel.Position = new Vector2D(Convert.ToInt32(width / 2.5), posideltay); }
                if (SlotNumber == 2) { reelScene.TransformModel.Position = new Vector2D(Convert.ToInt32(width / 2.5), height / 2); }
                if (SlotNumber == -1) { reelScene.TransformModel.Position = new Vector2D(posideltax, height / 2); }
                if (StandMode.FullOffline)
                { _isBalanceTest = true; }
            }
        }

        private void InitializeSlotScenes()
        {
            // Needs _canvasFactory, so this must run after InitializeSlotFeaturesScenes.
            var backgroundScene = _canvasFactory.ResolveContainer(0);
            var rootHolderInstance = new ContainerNode(_game, 0);
            var bottomPanelHolder = _canvasFactory.ResolveContainer(7);
            var topmostHolder = _canvasFactory.ResolveContainer(8);
            var popupsScene = _canvasFactory.ResolveContainer(12);
            var componentScene = _canvasFactory.ResolveContainer(1);

            topmostHolder.Id = "FeatureTopMostHolder";
            rootHolderInstance.Id = "RootHolderV3";
            bottomPanelHolder.Id = "BottomPanelHolder";

            // The root holder is initialized before it is parented under the reel scene.
            rootHolderInstance.Initialize();

            var reelScene = new RasterizerNode(_game, 0);
            reelScene.Id = "MachineRootScene";
            reelScene.AddChild(rootHolderInstance);

            // Scale, scissor and position are applied before the reel scene is wrapped into
            // SlotScenes.
            SetW4Grid(reelScene);

            _slotScenes = new SlotScenes(backgroundScene, reelScene, bottomPanelHolder, topmostHolder, popupsScene, componentScene);
        }


        protected override void OnInitializeEx()
        {
            // Bound under the same tag that OnDisposeEx unbinds.
            _orchestrator.BindControllerToTag(this, "SlotController");

            Params.GameEnvironment.SlotEventDispatcher = new SlotCompositeEventDispatcher(this);
            _eventDispather = new SlotCompositeEventDispatcher(this);
            Params.GameEnvironment.SlotEventDispatcher = _eventDispather;
            // Created first, since InitializeSlotFeaturesScenes parents canvases to it and the
            // scene holder toggles it.
            _gameView = new ContainerNode(_game, 0);


            // The lambdas read _slotScenes only when they run, so they can be built before
            // InitializeSlotScenes assigns it.
            _activeSceneHolder = new HoldAction(
                lockHandler: () => OnContextLocked(_gameView),
                unlockHandler: () => OnContextUnlocked(_gameView), availabilityByDefault: false);

            _activeSlotHolder = new HoldAction(
                lockHandler: () => OnContextLocked(_slotScenes.ReelScene),
                unlockHandler: () => OnContextUnlocked(_slotScenes.ReelScene), availabilityByDefault: false);

            Params.GameEnvironment.TickableObject = new TickableObject(_game);

            // Slot data looked up by game id gives the components, resolved from Scope, and the
            // wide flag.
            ISlotData slotData = _pririTix.GetSlotData(_gameId);
            _components = slotData.SlotComponents(Scope);
            _isWideSlot = slotData.IsWide;
            // Order matters: the canvas factory must exist before the canvas initializer and
            // InitializeSlotScenes use it.
            _canvasFactory = InitializeSlotFeaturesScenes();
            _canvasInSlotInitializer.Initialize(_canvasFactory);
            InitializeSlotScenes();
            // The reel scene is attached to its container here, and components see it as the
            // environment's RootScene.
            _slotScenes.ReelSceneContainer.AddChild(_slotScenes.ReelScene);
            Params.GameEnvironment.RootScene = _slotScenes.ReelScene;
            // This context wraps the popups scene; its lock events drive _activeSlotHolder.
            _gameViewContext = _viewContextFactory(_slotScenes.PopupsScene);

            // Assumes the inherited ViewContext is a MachinesViewContext; any other type throws
            // InvalidCastException.
            _globalViewContext = (MachinesViewContext)ViewContext;

            // Feature controllers are attached before the components initialize. The notification
            // and unlock-feature methods are async void, so initialization goes on without waiting
            // for their commands.
            AddInGameNotifications();
            AddStampCards();
            AddCashback();
            AddUnlockFeatureSubscriptionController();
            InitInAppsController();

            // Runs after scenes and contexts exist, since each component's content carries them.
            // The state machine and indicators are read from the environment only after this.
            InitializeSlotComponents();
            _gameStateMachine = Params.GameEnvironment.GameStateMachine;
            _freespinIndicator =
                new FreespinIndicatorFacade(Params.GameEnvironment.PrimaryFreeSpinIndicator,
                    Params.GameEnvironment.SecondaryFreeSpinIndicator);


            // The bottom panel stays disabled until AddGameViewToCanvas or a context unlock
            // enables it.
            _machinesEventAggregator.DisableBottomPanel.Raise();
            foreach (ISlotComponent component in _components)
            {
                // Each component is cast to ControllerBase; a component that is not one throws
                // InvalidCastException.
                AddController((ControllerBase)component);
            }



            // The reel engine, when the environment has one, is ticked through a scene object in
            // the root scene.
            if(Params.GameEnvironment.ReelEngine!=null)
            Params.GameEnvironment.RootScene.AddChild(new UpdatebleSceneObject(_game, Params.GameEnvironment.ReelEngine));



            SlotInitializedParams initializedParams = new SlotInitializedParams
            {
                Canvas = Canvas,
                MachineTouchHook = MachineTouchHook,
                SlotHolder = _activeSlotHolder,
                GameId = _gameId,
                ViewContext = ViewContext
            };
            // Both subscriptions are kept so that OnDisposeEx can dispose them.
            _eventSubscriptions.Add(_eventBusService.Subscribe<bool>("BRITEVEX.Jackpots", "JackpotPanelVisibilityChanged", JackpotPanelVisibilityChanged));
            _eventSubscriptions.Add(_eventBusService.Subscribe<float>("StartStopSlot", "LeftPanelWidthChanged", LeftSidePanelOnWidthChange));
            _eventBusService.Publish("BRITEVEX.Machines:MachinesActivity", "Initialized", initializedParams);
            _eventBusService.Publish<SF.Common.UI.IViewContext>("BRITEVEX.Machines:MachinesActivity", "SceneInitialized", ViewContext.Given);

            slotData.SlotComponents(Scope);
        }

        /// <summary>
        /// Resets Scope to _scope. Each component gets its own content object, but all of them
        /// share the same scenes, contexts and environment. SetData, Initialize and WithScope are
        /// called in that order.
        /// </summary>
        private void InitializeSlotComponents()
        {
            Scope = _scope;
            foreach (ISlotComponent component in _components)
            {
                var content = new SlotComponentContent
                {
                    Parent = this,
                    GameId = Params.GameId,
                    ResourceId = Params.ResourceId,
                    ContestId = Params.ContestId,
                    GameViewContext = _gameViewContext,
                    GlobalViewContext = _globalViewContext,
                    Scenes = _slotScenes,
                    GameView = _gameView,
                    StartGameResponse = Params.Response,
                    GameEnvironment = Params.GameEnvironment,
                    OfflineModeOptions = StandMode,
                    GameNumber = SlotNumber,
                    Scope = _scope,
                    IsW4 = IsW4
                };

                component.SetData(content);
                component.Initialize();
                component.WithScope(_scope);
            }
        }

        /// <summary>
        /// Does nothing unless the unlock-feature segment is on. The cast expects ViewContext to
        /// expose a ContainerNode view.
        /// </summary>
        private async void AddUnlockFeatureSubscriptionController()
        {
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.UnlockFeatureSegment))
            {
                var param = new BRITEVEX.EventBusExtensions.ProxyParams.ControllerCreationParams(ViewContext, ((IViewContext<ContainerNode>)ViewContext).View);
                await _commandProxy.Execute("BRITEVEX.UnlockFeature", "CreateUnlockFeatureSubscriptionController", param);
            }
        }

        private void InitInAppsController()
        {
            // Built from the controller factory with the game id, bound to ViewContext, then added
            // as a child controller.
            _inAppMessageController = _controllerContext
                .CreateEx<SlotInAppMessageController, int>(_gameId)
                .WithContext(ViewContext)
                .Build();

            AddController(_inAppMessageController);
        }

        private void AddCashback()
        {
            // Either segment is enough. The request only goes out on the Cashback channel, and
            // whichever handler answers it builds the controller.
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.InGameCashbackPopupSegment) ||
                    _featureProvider.IsSegmentIdEnabled(GameFeature.CapValidatorFreeSessionSegment))
            {
                _eventBusService.Publish("Cashback", "GetCashbackInSlotController",
                    new CashbackPanelData(ViewContext, _gameId));
            }
        }

        private async void AddInGameNotifications()
        {
            await _commandProxy.Execute("BRITEVEX.InGameNotifications", "AddInGameNotifications",
                new CreateInGameNotificationsCommandParams(ViewContext, Canvas, false, "SlotController"));
        }

        private void AddStampCards()
        {
            // The reward controller is added only when the stamp-cards segment is on.
            if (_featureProvider.IsSegmentIdEnabled(GameFeature.StampCardsSegment))
            {
                var controller = _stampCardsStarter.GetStampCardsRewardController(ViewContext);
                AddController(controller);
            }
        }

        private void LeftSidePanelOnWidthChange(float width)
        {
            // Stored first so that later orientation changes and the post-animation shift reuse
            // the width.
            _leftPaneWidth = width;
            ChangeLeftSidePanelWidth(width);
        }

        /// <summary>
        /// Shifts only non-wide slots on screens with a ratio strictly between 4:3 and 18:9. The
        /// reel container moves right by half the width, and the full width is raised as the
        /// viewport offset. Example: width 200 puts the container at x 100 and raises 200.
        /// </summary>
        private void ChangeLeftSidePanelWidth(float width)
        {
            if (!_isWideSlot &&
                _screenManager.Settings.ScreenRatio.Ratio > AspectRatio.Aspect4X3.Ratio &&
                _screenManager.Settings.ScreenRatio.Ratio < AspectRatio.Aspect18X9.Ratio)
            {
                _slotScenes.ReelSceneContainer.TransformModel.Position = new Vector2D(width / 2.0f, 0.0f);
                _machinesEventAggregator.ViewPortOffset.Raise(width);
            }
        }

        /// <summary>
        /// Waits for the next frame pass, then reapplies the stored width.
        /// </summary>
        private async Task ShiftReelInNextFrame()
        {
            await _game.NextFrameActionPass;
            ChangeLeftSidePanelWidth(_leftPaneWidth);
        }

        private void JackpotPanelVisibilityChanged(bool visible)
        {
            _freespinIndicator.Position = visible ?
                FreespinIndicatorFacade.IndicatorPosition.JackpotVisible :
                FreespinIndicatorFacade.IndicatorPosition.Normal;
        }

        /// <summary>
        /// Inverse link: when the reel scene goes inactive, as OnContextLocked does, the tickable
        /// object becomes active, and the reverse.
        /// </summary>
        private void OnActiveChanged(GameComponent updateable)
        {
            Params.GameEnvironment.TickableObject.Active = !updateable.Active;
        }

        protected override async Task OnStartAsync()
        {
            // Checked before anything else. A new game has no idle response, so its view waits for
            // SlotReady; a restored game is added to the canvas at once.
            bool isNewGame = Params.GameEnvironment.GameStateMachine.Idle.CurrentResponse == null;
            _slotResult = new TaskCompletionSource<ResultBase>();
            // These handlers are removed again in OnStopAsync.
            _gameViewContext.ContextLocked += _activeSlotHolder.Hold;
            _gameViewContext.ContextUnlocked += _activeSlotHolder.Release;
            _globalViewContext.ContextLocked += _activeSceneHolder.Hold;
            _globalViewContext.ContextUnlocked += _activeSceneHolder.Release;
            _slotScenes.ReelScene.ActiveChanged += OnActiveChanged;

            // Every component loads its resources before any component starts.
            foreach (ISlotComponent component in _components)
            {
                component.ResourcesInitialize();
            }
            if (isNewGame)
            {
                _machinesEventAggregator.SlotReady.Subscribe(AddGameViewToCanvas);
            }
            else
            {
                Canvas.AddChild(_gameView);
            }

            // Components start one by one in array order, and async starts are awaited with
            // DisposeToken. If the controller dies during an await, the later components are not
            // started.
            foreach (ISlotComponent component in _components)
            {
                if (component is IAsyncableStart asyncable)
                {
                    await asyncable.OnStartAsync(DisposeToken);
                    if (!IsControllerAlive) return;
                }
                component.Start();
            }

            // Waits two frame pulses before touching the state machine. A StopToken cancel is
            // logged, and the alive check below then decides whether to go on.
            try
            {
                await TaskUtils.FromEvent<float>(
                    handler => _game.FramePulse.FramePulsate += handler,
                    handler => _game.FramePulse.FramePulsate -= handler,
                    StopToken);
                await TaskUtils.FromEvent<float>(
                    handler => _game.FramePulse.FramePulsate += handler,
                    handler => _game.FramePulse.FramePulsate -= handler,
                    StopToken);
            }
            catch (TaskCanceledException)
            {
                Log.Error("Controller start cancelled");
            }

            if (!IsControllerAlive) return;

            // Only a game with no idle response enters the init state with the start response.
            if (_gameStateMachine.Idle.CurrentResponse == null)
            {
                _gameStateMachine.EnterToInitState(Params.Response);
            }
            // InitToIdle may be null, in which case no init-finished notice is relayed.
            if (_gameStateMachine.InitToIdle != null)
            {
                _gameStateMachine.InitToIdle.Finished += OnMachineInitFinished;
            }

            _eventBusService.PublishSimple("BRITEVEX.Jackpots", "ShowJackpotAnnouncement");

            // Spin requests are accepted only after the state machine has been set up.
            _doSpinSubscription = _eventBusService.Subscribe<bool>("BRITEVEX.Machines:SlotActivities", "DoSpin", DoSpin);

            DispatchDivingEvent(StartEvent.Default);

            _analytics.LogEvent(MachineLoadingEvents.MachineLoadedEvent(_gameId, Params.LoadingTime));
        }

        private void OnMachineInitFinished()
        {
            _eventBusService.PublishSimple("BRITEVEX.Machines:SlotActivities", "MachineInitFinished");
        }

        /// <summary>
        /// Unsubscribes first so that it runs once. In full offline mode the panel is enabled at
        /// once. Otherwise it subscribes before publishing JackpotMinigameReceived, so a reply
        /// raised during the publish is not missed. The panel stays disabled until
        /// RunJackpotMinigameCommandExecuted arrives.
        /// </summary>
        private async void AddGameViewToCanvas()
        {
            _machinesEventAggregator.SlotReady.Unsubscribe(AddGameViewToCanvas);
            Canvas.AddChild(_gameView);
            _eventBusService.Publish("BRITEVEX.Machines:SlotActivities", "SlotReady", _gameId);
            if (StandMode.FullOffline)
            {
                _machinesEventAggregator.EnableBottomPanel.Raise();
                return;
            }
            var subscribtionTask = new TaskCompletionSource();
            IDisposable subsrciption = _eventBusService.SubscribeSimple("StartStopSlot", "RunJackpotMinigameCommandExecuted", () =>
                {
                    subscribtionTask.SetResult();
                });
            _eventBusService.PublishSimple("StartStopSlot", "JackpotMinigameReceived");
            await subscribtionTask.Task;
            subsrciption.Dispose();
            _machinesEventAggregator.EnableBottomPanel.Raise();
        }

        /// <summary>
        /// Undoes the handler wiring from OnStartAsync, removes the game view from the canvas and
        /// resets the orientation to landscape.
        /// </summary>
        protected override Task OnStopAsync()
        {
            _gameViewContext.ContextLocked -= _activeSlotHolder.Hold;
            _gameViewContext.ContextUnlocked -= _activeSlotHolder.Release;
            _globalViewContext.ContextLocked -= _activeSceneHolder.Hold;
            _globalViewContext.ContextUnlocked -= _activeSceneHolder.Release;
            if (_gameStateMachine.InitToIdle != null)
            {
                _gameStateMachine.InitToIdle.Finished -= OnMachineInitFinished;
            }
            _slotScenes.ReelScene.ActiveChanged -= OnActiveChanged;
            _doSpinSubscription?.Dispose();

            Canvas.RemoveChild(_gameView);

            _screenManager.Orientation = GameOrientation.Landscape;

            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Loads resources for every component, then announces the load on the bus and down the
        /// controller tree.
        /// </summary>
        public void Load()
        {
            foreach (ISlotComponent component in _components)
            {
                component.ResourcesInitialize();
            }
            _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Loaded");
            DispatchDivingEvent(LoadEvent.Default);
        }

        /// <summary>
        /// Releases every component's resources, then announces the unload on the bus and down the
        /// controller tree.
        /// </summary>
        public void Unload()
        {
            foreach (ISlotComponent component in _components)
            {
                component.ResourcesDeinitialize();
            }
            _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Unloaded");
            DispatchDivingEvent(UnloadEvent.Default);
        }

        /// <summary>
        /// Stops ticking and disposes the state machine once; the flag makes later calls return
        /// early.
        /// </summary>
        private void OnComplete()
        {
            if (_isCompleted)
            {
                return;
            }

            _isCompleted = true;

            _propertyProvider.SetProperty("ShowNotEnoughCoinsPopup", false);
            Params.GameEnvironment.TickableObject.Dispose();

            _gameStateMachine.Dispose();
        }
        /// <summary>
        /// Unregisters from the shared registries, releases component resources, then runs
        /// OnComplete. Views, subscriptions and the dispatcher are disposed after that.
        /// </summary>
        protected override void OnDisposeEx()
        {


            _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "Disposed");

            _canvasInSlotInitializer.Deinitialize();
            _orchestrator.UnbindFromTag("SlotController");
            _canvasFactoryRegister.UnRegisterFactory("SlotController");

            foreach (ISlotComponent component in _components)
            {
                component.ResourcesDispose();
            }


            // OnComplete's guard keeps an earlier GameCompleteEvent from causing a second
            // disposal.
            OnComplete();

            _gameView.Dispose();
            _gameViewContext.Dispose();

            _eventSubscriptions.DisposeAll();
            _doSpinSubscription?.Dispose();
            _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "SceneDeinitialized");
            _eventBusService.PublishSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed");

            // Clearing the source means SlotResult throws after dispose instead of returning a
            // stale task.
            _slotResult = null;
            _eventDispather?.Dispose();
            _eventDispather = null;
        }

        /// <summary>
        /// Holds the semaphore for the whole sequence: one frame wait, then the bottom panel is
        /// enabled and the scene activated.
        /// </summary>
        private async void OnContextUnlocked(AbstractNode scene)
        {
            using (await _contextSemaphore.WaitEx())
            {
                if (!IsControllerAlive) return;
                await _game.NextFrameActionPass;
                _machinesEventAggregator.EnableBottomPanel.Raise();
                scene.Active = true;
            }
        }

        /// <summary>
        /// Holds the semaphore for the whole sequence. It waits one frame, disables the bottom
        /// panel, then waits two more frames before deactivating the scene.
        /// </summary>
        private async void OnContextLocked(AbstractNode scene)
        {
            using (await _contextSemaphore.WaitEx())
            {
                if (!IsControllerAlive) return;
                await _game.NextFrameActionPass;
                _machinesEventAggregator.DisableBottomPanel.Raise();

                await _game.NextFrameActionPass;
                await _game.NextFrameActionPass;
                scene.Active = false;
            }
        }

        /// <summary>
        /// A free spin, a display balance of at least the total bet, or balance-test mode starts
        /// the spin. Example: balance 500 with total bet 1000 shows the buy-coins flow, while 1000
        /// against 1000 spins.
        /// </summary>
        private async void DoSpin(bool isFreeSpin)
        {
            if (isFreeSpin || _balanceProvider.Balance.DisplayBalance >= BetManager.TotalBet || _isBalanceTest)
            {
                StateMachineDoSpin();
            }
            else
            {
                await ShowBuyCoinsPopupAsync();
            }
        }

        private void StateMachineDoSpin()
        {
            _gameStateMachine.DoSpin();
            _eventBusService.PublishSimple("BRITEVEX.Machines:SlotActivities", "Start");
        }

        /// <summary>
        /// The bottom panel stays disabled while the out-of-coins flow runs with the minimum total
        /// bet.
        /// </summary>
        private async Task ShowBuyCoinsPopupAsync()
        {
            _machinesEventAggregator.DisableBottomPanel.Raise();

            await _commandFactory
                .WithScope(_scope)
                .Get<PlayOnLowBetProxyCommand>()
                .Execute(new OutOfCoinsFlowParams(this, BetManager.MinTotalBet, true, _scope));

            _machinesEventAggregator.EnableBottomPanel.Raise();
        }

        private Task ShowBuyCoinsPopup()
        {
            return ShowBuyCoinsPopupAsync();
        }

        /// <summary>
        /// Opens a new result source for the next hand-off. When sharing is asked for, it awaits
        /// the share command, then dispatches the bonus result down the controller tree.
        /// </summary>
        public async Task SetBonusResult(
            int bonusId,
            double bonusResult,
            WinType winType,
            bool share,
            CommonResponse lastBonusResponse,
            SpinMiniGameWinResponse lastScatterResponse,
            CancellationToken stopToken)
        {
            _slotResult = new TaskCompletionSource<ResultBase>();

            if (share)
            {
                var shareTokenProvider = GetShareTokenProvider(lastBonusResponse);
                var sharingInfo = new BonusGameSharing(bonusResult, shareTokenProvider.GetShareTokenForEvent(BonusGameSharing.Event))
                {
                    UserName = _socialNetworkProfileProvider.FirstName
                };

                // The game model is looked up by this controller's game id to give the share its
                // name.
                var gameModel = _gamesProvider.GamesRepository.GetById(_gameId);
                sharingInfo.GameId = _gameId;
                sharingInfo.GameName = gameModel.Name;

                await _commandProxy.Execute(
                    "BRITEVEX.Sharing",
                    "ShareGiftCoupon",
                    new ShareGiftCouponParams(sharingInfo, ViewContext, stopToken, RegistrationReminderTriggers.BonusGame));
            }


            DispatchDivingEvent(new BonusGameResultEvent(bonusId, bonusResult, winType, lastBonusResponse, lastScatterResponse, stopToken));
        }

        /// <summary>
        /// A null response still gives a provider, built with null tokens.
        /// </summary>
        private static ShareTokenProvider GetShareTokenProvider(CommonResponse lastBonusResponse)
        {
            if (lastBonusResponse == null)
            {
                return new ShareTokenProvider(null);
            }

            return new ShareTokenProvider(lastBonusResponse.sharedTokens);
        }

        /// <summary>
        /// Publishes the result first, then completes SlotResult; a second result on the same
        /// source is ignored.
        /// </summary>
        private void SetSlotResult(ResultBase result)
        {
            _eventBusService.Publish("BRITEVEX.Machines:MachinesActivity", "OnSlotResult", result);
            _slotResult.TrySetResult(result);
        }

        /// <summary>
        /// Returns true for events it fully handles. Orientation and game-complete return false so
        /// that they are reported as not handled. Anything unmatched goes to the base class.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "ShowBuyCoinsPopupEvent"))
            {
                ShowBuyCoinsPopup();
                return true;
            }

            if (e is RequestGameOrientationEvent orientationEvent)
            {
                GameOrientation orientation = orientationEvent.Orientation;
                _screenManager.Orientation = orientation;
                // Both notifications are deferred to the next frame, after the new orientation has
                // been set.
                _game.ExecuteOnNextFrame(() => _machinesEventAggregator.OrientationChanged.Raise(orientation));
                _game.ExecuteOnNextFrame(() => _eventBusService.Publish("BRITEVEX.Machines:MachinesActivity", "GameOrientationChanged", orientation));

                // Portrait removes the reel shift and landscape reapplies the stored width;
                // _leftPaneWidth itself is kept.
                var size = orientation == GameOrientation.Landscape ? _leftPaneWidth : 0;
                ChangeLeftSidePanelWidth(size);
                return false;
            }

            if (e is StartGameAnimationCompleteEvent)
            {
                ShiftReelInNextFrame();
                return true;
            }

            if (e is ClearSlotLayoutEvent)
            {
                _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "ClearSlotLayout");
                return true;
            }

            if (e is RestoreSlotLayoutEvent)
            {
                _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "RestoreSlotLayout");
                return true;
            }

            if (e is GameCompleteEvent)
            {
                OnComplete();
                return false;
            }

            if (e is DoSpinEvent)
            {
                DoSpin(((DoSpinEvent)e).IsFreeSpinOrRespin);
                return true;
            }

            if (e is BonusGameStartEvent)
            {
                // When the factory has a minigame for this game, the slot result is completed with
                // a bonus hand-off carrying the current spin response. Otherwise
                // StartMiniGameEvent(0) is dispatched through the environment's dispatcher.
                if (_miniGameFactory.IsMinigameExists(Params.GameId))
                {
                    _machinesEventAggregator.ClickBottomPanelButton.Raise();
                    var be = (BonusGameStartEvent)e;
                    SetSlotResult(new ToBonusGameResult(this, be.SendStartRequest, _gameStateMachine.MakeRequest.CurrentResponse, be.PreloaderContext){PreloaderStrategy = be.PreloaderStrategy});
                }
                else
                {
                    Params.GameEnvironment.SlotEventDispatcher.Dispatch(new StartMiniGameEvent(0));
                }
                return true;
            }

            if (e is FreeSpinsEvent)
            {
                HandleFreeSpinsEvents((FreeSpinsEvent)e);
                return true;
            }

            if (e is StartJackpotEvent)
            {
                _machinesEventAggregator.ClickBottomPanelButton.Raise();
                _eventBusService.Publish("StartStopSlot", "StartJackpotEventReceived", (StartJackpotEvent)e);
                return true;
            }

            return base.HandleEvent(e);
        }

        /// <summary>
        /// Each type is checked separately, so a type matching more than one check would run each
        /// matching branch.
        /// </summary>
        private void HandleFreeSpinsEvents(FreeSpinsEvent e)
        {

            if (e is OnFreeSpinEvent)
            {
                _freespinIndicator.Show(e.Count);
            }

            if (e is AddFreeSpinEvent)
            {
                _freespinIndicator.Count += e.Count;
            }

            if (e is EndFreeSpinsEvent)
            {
                _freespinIndicator.Hide();
            }
        }

        /// <summary>
        /// Result type with no payload beyond the controller.
        /// </summary>
        public class StopResult : ResultBase
        {
            public StopResult(SlotCompositeController controller)
                : base(controller)
            {
            }
        }

        /// <summary>
        /// Bonus hand-off result: the spin response, preloader context and strategy, and whether a
        /// start request must be sent.
        /// </summary>
        public class ToBonusGameResult : ResultBase
        {
            public ToBonusGameResult(SlotCompositeController controller, bool sendStartRequest, SpinResponseEx spinResponse, BonusPreloaderContext bonusPreloaderContext)
                : base(controller)
            {
                SpinResponse = spinResponse;
                BonusPreloaderContext = bonusPreloaderContext;
                SendStartRequest = sendStartRequest;
            }
            public readonly bool SendStartRequest;
            public readonly BonusPreloaderContext BonusPreloaderContext;
            public IPreloaderStrategy<BonusPreloaderResultBase> PreloaderStrategy;
            public readonly SpinResponseEx SpinResponse;
        }

        public class ResultBase : ControllerResultBase
        {
            public ResultBase(SlotCompositeController controller)
                : base(controller)
            {
            }
        }

        /// <summary>
        /// Carries only the game id the controller reads in its constructor.
        /// </summary>
        public class Parameters
        {
            public readonly int GameId;

            public Parameters(int gameId)
            {
                GameId = gameId;
            }
        }

    }
}
