/*
 * Turns slot configuration into animation triggers and runs the matching animations as the slot's
 * state changes and events arrive. InitData must run before OnInitialize: it stores the raw
 * "anims" and "res" data, the version, the FeatureEngine list and the trigger registry that
 * OnInitialize and every BuildAnimation call use. OnInitialize fills an ArtEngineContext,
 * initialises Engine and its resources, passes the start-game response to each feature, and
 * subscribes to bonus and mini-game events on the "ConfigEvents" channel. Each trigger id maps to
 * an ArtEngineRegister whose built action is started on the root scene. OnStart and OnStop attach
 * and detach the state machine handlers, and OnDispose releases the engine, the features and the
 * subscriptions.
 */
using ArtEngine.Base.ArtEngine.Configurator;
using ArtEngine.Base.ArtEngine.Exec;
using ArtEngine.Base.ArtEngine.Loader;
using ArtEngine.Core.ArtEngine;
using ArtEngine.Core.ArtEngine.Contract;
using ArtEngine.Core.ArtEngine.Implementation;
using ContentSystem.Scenes;
using EventBus;
using JsonParser.Contract;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using SF.Common.Settings;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.AbstractAction;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.Machines.SlotEngine.ArtEngine.Constant;
using BRITEVEX.Machines.SlotEngine.Builders;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Contract;
using BRITEVEX.Machines.SlotEngine.FeatureEngine.Implementation;
using BRITEVEX.MAAS.Core.Migration;
using BRITEVEX.SlotEventDispatcher;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Controllers.Infra.Events;
using XLog;
using ReelEngine = ReelsEngine.ReelEngine;

namespace BRITEVEX.Machines.SlotEngine.ArtEngine.Core
{
    public class ArtEngineComponent : SlotComponentBase, IFeatureProvider, IFeatureCore
    {
        /// <summary>
        /// Format for event-bus trigger keys: an event id "X" is looked up as "event_X" in the
        /// trigger registry.
        /// </summary>
        public const string EventBusBuildAnimationTemplate = "event_{0}";

        public ArtEngine Engine;

        /// <summary>
        /// Raw configuration objects set by InitData from the "anims" and "res" entries and passed
        /// unparsed to the engine through the context.
        /// </summary>
        private object _confDataAnims;
        private object _confDataRes;

        /// <summary>
        /// Built by InitFeatureEngineData with one entry per configured trigger, in configuration
        /// order; stays null until InitData runs.
        /// </summary>
        private List<FeatureEngine.Implementation.FeatureEngine> _features;
        private readonly IEventBusService _eventBus;
        private readonly MachinesEventAggregator _machinesEventAggregator;
        private readonly UserSettingsProvider _machinePopupSharingSettings;
        private readonly ArtEngineBuilderRegistrationComponent _artEngineBuilders;
        private readonly IGameApiProvider _gameApiProvider;
        private readonly IOverlayFactory _loadingOverlayFactory;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly MachinesExecutionStrategies _machinesExecutionStrategies;
        /// <summary>
        /// Shared data store: "const" values, the game id and the stop token are saved here, and
        /// the end-of-bonus and mini-game handlers read results from its Updated message.
        /// </summary>
        public readonly DataBuilder MainBuilder;
        private readonly IBalanceProvider _balanceProvider;
        private readonly ReelEngineComponent _reelEngineComponent;
        private readonly IArtEngineSceneFactory _sceneFactory;
        private static readonly Logger Log = LogManager.Default.GetLogger("ArtEngineComponent");
        private IDisposable _startBonusGameSubscription;
        private IDisposable _endBonusGameSubscription;
        private IDisposable _endMiniGameSubscription;
        /// <summary>
        /// Maps a trigger id to its register; seeded by TriggerCollectionConstant, then extended
        /// with any new trigger names found in the configuration.
        /// </summary>
        private Dictionary<string, ArtEngineRegister> _triggerCollection;
        private ArtEngineVersion _version;

        public ArtEngineComponent(IEventBusService eventBus, MachinesEventAggregator machinesEventAggregator,
            UserSettingsProvider machinePopupSharingSettings,
            ArtEngineBuilderRegistrationComponent artEngineBuilders, IGameApiProvider gameApiProvider,
            IOverlayFactory loadingOverlayFactory,
            IExecutionStrategies executionStrategies,
            MachinesExecutionStrategies machinesExecutionStrategies, IBalanceProvider balanceProvider,
            ReelEngineComponent reelEngineComponent,
            IArtEngineSceneFactory sceneFactory,
            ArtEngineConfigurator artEngineConfigurator,
            DataBuilder mainBuilder = null)
        {
            // The engine gets the same optional builder and configurator, but stays unusable until
            // OnInitialize calls Init on it.
            Engine = new ArtEngine(mainBuilder, artEngineConfigurator);
            _eventBus = eventBus;
            _machinesEventAggregator = machinesEventAggregator;
            _machinePopupSharingSettings = machinePopupSharingSettings;
            _artEngineBuilders = artEngineBuilders;
            _gameApiProvider = gameApiProvider;
            _loadingOverlayFactory = loadingOverlayFactory;
            _executionStrategies = executionStrategies;
            _machinesExecutionStrategies = machinesExecutionStrategies;
            _balanceProvider = balanceProvider;
            _reelEngineComponent = reelEngineComponent;
            _sceneFactory = sceneFactory;
            MainBuilder = mainBuilder;
        }

        #region EventHandlers

        protected override void OnInitialize()
        {
            base.OnInitialize();

            ArtEngineContext context = new ArtEngineContext();
            context.GameId = GameId;
            // Passes the component's own scene factory, wrapped as an ArtEngineSceneFactory, and
            // the injected factory to a MultiSceneFactory.
            context.SceneFactory = new MultiSceneFactory(new ArtEngineSceneFactory((SceneFactory)SceneFactory), _sceneFactory);
            context.ConfDataRes = _confDataRes;
            context.ConfDataAnim = _confDataAnims;
            context.PopupsRootScene = Scenes.PopupsScene;
            context.RootScene = Scenes.ReelScene;
            context.GameViewContext = GameViewContext;
            context.GlobalViewContext = GlobalViewContext;
            context.LoadingOverlayFactory = _loadingOverlayFactory;
            context.DisposeToken = DisposeToken;
            context.EventBus = _eventBus;
            context.MachinesEventAggregator = _machinesEventAggregator;
            context.MachinePopupSharingSettings = _machinePopupSharingSettings;
            context.GameApiProvider = _gameApiProvider;
            context.ExecutionStrategies = _executionStrategies;
            context.MachinesExecutionStrategies = _machinesExecutionStrategies;
            context.GameEnvironment = GameEnvironment;
            context.BalanceProvider = _balanceProvider;
            // Delegates, not values, are passed, so reel engines and the dispatcher are looked up
            // each time the engine calls them.
            context.GetReelEnginesFunc = GetReelEngines;
            context.GetSlotEventDispatcherFunc = GetLazySlotEventDispatcher;
            context.Version = _version;

            // Init must come first, because PrepareResource works on the engine that Init has set
            // up; the log text carries the game id and version.
            Engine.Init(context);
            string artEngineInfoLog = $"Slot id:{GameId} \nversion:{context.Version}";
            Engine.PrepareResource(artEngineInfoLog, context.DisposeToken);

            // The direct cast assumes the current response is a StartGameResponseEx; any other
            // type throws InvalidCastException here.
            var startCasinoGameResponse = (StartGameResponseEx)GameEnvironment.ResponseHolder.CurrentResponse;
            // Depends on InitData having filled _features; without it this loop throws
            // NullReferenceException.
            foreach (FeatureEngine.Implementation.FeatureEngine feature in _features)
            {
                feature.Initialize(startCasinoGameResponse);
            }

            MainBuilder?.OnInitialize(startCasinoGameResponse);
            MainBuilder?.Save("gameId", GameId);
            // Published only after the features and the builder are initialised, so listeners
            // receive a ready context.
            _eventBus.Publish("ConfigEvents", "ContextInitialized", context);
            // Each subscription handle is kept so that OnDispose can end it.
            _startBonusGameSubscription =
                _eventBus.Subscribe<FeatureDtoEvent>("ConfigEvents", "BonusGameStarted", dtoEvent =>
                    {
                        GameEnvironment.RootScene.StartActionAsync(BuildAnimation("StartBonusGame"));
                    }
                );
            _endBonusGameSubscription =
                _eventBus.Subscribe<FeatureDtoEvent>("ConfigEvents", "BonusGameEnded", EndBonusGame);
            _endMiniGameSubscription =
                _eventBus.Subscribe<FeatureDtoEvent>("ConfigEvents", "MiniGameEndedSE", EndMiniGame);

            // The bonus-to-free-spin animation is built only when the state machine asks for it,
            // not during initialisation.
            StateMachine.BonusToFreeSpin.SetLazyAnimation(BuildBonusToFreeSpin);
        }

        /// <summary>
        /// A multi-engine component returns all its reel engines; otherwise the single environment
        /// reel engine is wrapped in a one-item collection.
        /// </summary>
        private ReadOnlyCollection<ReelEngine> GetReelEngines()
        {
            if (_reelEngineComponent is MultiEngineReelEngineComponent)
            {
                return (_reelEngineComponent as MultiEngineReelEngineComponent).ReelEngines;
            }

            return new ReadOnlyCollection<ReelEngine>(new[] { GameEnvironment.ReelEngine });
        }

        /// <summary>
        /// Saves the stop token under "STOP_TOKEN" for builders and attaches the state-machine
        /// handlers that OnStop later removes, so the two calls must stay paired.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (MainBuilder != null)
            {
                MainBuilder.Save("STOP_TOKEN", StopToken);
            }

            StateMachine.InitToIdle.Finished += BuildInitToIdleAnimation;
            StateMachine.Idle.Entering += BuildIdleEnteringAnimation;
        }

        protected override void OnStop()
        {
            StateMachine.InitToIdle.Finished -= BuildInitToIdleAnimation;
            StateMachine.Idle.Entering -= BuildIdleEnteringAnimation;
        }

        /// <summary>
        /// "AddInitAnimationsEvent" starts its own trigger and returns false without calling the
        /// base handler. Any other SimpleEventWithId is republished on the event bus under its Id
        /// and also starts the "event_{Id}" trigger, then falls through to the base handler.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                GameEnvironment.RootScene.StartActionAsync(BuildAnimation("AddInitAnimationsEventId"));
                return false;
            }

            if (e is SimpleEventWithId simpleEvent)
            {
                _eventBus.Publish("ConfigEvents", simpleEvent.Id,
                    new FeatureDtoEvent
                    {
                        SimpleEventData = simpleEvent
                    });
                AbstractIntervalAction buildAnimationForEventBus = BuildAnimationForEventBus(simpleEvent.Id);
                // An unregistered id yields an EmptyIntervalAction of zero length, which still
                // passes this check and is started.
                if (buildAnimationForEventBus != null)
                {
                    GameEnvironment.RootScene.StartActionAsync(buildAnimationForEventBus);
                }
            }

            return base.HandleEvent(e);
        }

        #endregion

        /// <summary>
        /// The indexers need the "anims", "res" and "triggers" keys; a missing key throws
        /// KeyNotFoundException. Only a null "anims" value is rejected here, and a null "res" is
        /// stored as is.
        /// </summary>
        public void InitData(Dictionary<string, object> data)
        {
            if (data["anims"] == null)
            {
                throw new ArtEngineException("ArtEngineComponent.InitData data.anims is null");
            }

            _confDataAnims = data["anims"];
            _confDataRes = data["res"];

            _version = GetVersion(data);

            InitFeatureEngineData(data);
        }

        /// <summary>
        /// A missing "version" key or a value of another type falls back to ConfigLoader's default
        /// version, and the exception is logged.
        /// </summary>
        private static ArtEngineVersion GetVersion(Dictionary<string, object> configContainerData)
        {
            try
            {
                var version = (ArtEngineVersion)configContainerData["version"];
                Log.Info("ArtEngine: " + version);
                return version;
            }
            catch (Exception e)
            {
                Log.Info("ArtEngine: version the default version\n" + e);
                return ConfigLoader.GetVersion();
            }
        }

        /// <summary>
        /// Recreates the registry and the feature list from scratch, so a second call discards
        /// everything built before.
        /// </summary>
        public void InitFeatureEngineData(Dictionary<string, object> data)
        {
            _triggerCollection = TriggerCollectionConstant.CreateTriggerCollection(GetLazySlotEventDispatcher);

            _features = new List<FeatureEngine.Implementation.FeatureEngine>();
            // Each "const" entry is saved in MainBuilder under its own key, so builders can read
            // it by name.
            if (data.ContainsKey("const"))
            {
                var dictionary = data["const"] as Dictionary<string, object>;
                foreach (var item in dictionary)
                {
                    MainBuilder.Save(item.Key, item.Value);
                }
            }

            // "triggers" must be a List of string-keyed dictionaries; any other type makes the
            // cast null and the loop throws.
            var triggers = data["triggers"] as List<Dictionary<string, object>>;
            foreach (var animData in triggers)
            {
                IJsonObject jObj = (animData.ContainsKey("context") ? animData["context"] : null).GetJObject();
                var builderName = animData.ContainsKey("builder") ? animData["builder"].Str() : string.Empty;
                // A missing "builder" key gives an EmptyBuilder; the same rule applies to
                // "builderOnStartFeature" below.
                IArtBuilder artBuilder = builderName != string.Empty
                    ? _artEngineBuilders.GetArtBuilder(animData["builder"].Str())
                    : new EmptyBuilder();
                var builderNameOnStartFeature = animData.ContainsKey("builderOnStartFeature")
                    ? animData["builderOnStartFeature"].Str()
                    : string.Empty;
                IArtBuilder artBuilderOnStartFeature = builderNameOnStartFeature != string.Empty
                    ? _artEngineBuilders.GetArtBuilder(animData["builderOnStartFeature"].Str())
                    : new EmptyBuilder();
                // The keys "animId", "featureId", "isWait" and "trigger" are required. The
                // feature's message joins the parsed "context" with the builder's Updated message.
                var feature = new FeatureEngine.Implementation.FeatureEngine(Engine, animData["animId"].Str(),
                    animData["featureId"].Str(), artBuilder, artBuilderOnStartFeature,
                    new CompositeMessage(new List<IDataMessage>
                        { jObj.ParseContext(), MainBuilder?.Updated }), animData["isWait"].Bool(),
                    animData["trigger"].Str(), _eventBus);
                // Trigger names unknown to TriggerCollectionConstant get a new register on first
                // use, and later entries reuse it.
                if (!_triggerCollection.ContainsKey(animData["trigger"].Str()))
                {
                    _triggerCollection.Add(animData["trigger"].Str(),
                        new ArtEngineRegister(
                            new Lazy<ISlotEventDispatcher>(GetLazySlotEventDispatcher)));
                }

                // "level" indexes the register's fixed 10-slot array, so a value outside 0–9
                // throws. For example, two entries with trigger "T" and level 2 both land in slot
                // 2, and their features start in parallel.
                if (_triggerCollection[animData["trigger"].Str()].AnimLevelCollections[animData["level"].Int()] ==
                    null)
                {
                    _triggerCollection[animData["trigger"].Str()].AnimLevelCollections[animData["level"].Int()] =
                        new List<string>();
                }

                _triggerCollection[animData["trigger"].Str()].AnimLevelCollections[animData["level"].Int()]
                    .Add(animData["featureId"].Str());
                _features.Add(feature);
            }
        }

        private ISlotEventDispatcher GetLazySlotEventDispatcher()
        {
            return GameEnvironment.SlotEventDispatcher;
        }

        /// <summary>
        /// An unknown trigger id is rethrown as ArtEngineException with the lookup error as its
        /// inner exception.
        /// </summary>
        public AbstractIntervalAction BuildAnimation(string triggerId)
        {
            Log.Info("ArtEngine triggerId: " + triggerId);
            try
            {
                return _triggerCollection[triggerId].Build();
            }
            catch (KeyNotFoundException e)
            {
                throw new ArtEngineException($"'{triggerId}' key not found. Check if exist in TriggerCollectionConstant"
                    , e);
            }
        }

        /// <summary>
        /// Checks the key first, so an unregistered event id does nothing instead of throwing.
        /// </summary>
        private AbstractIntervalAction BuildAnimationForEventBus(string eventId)
        {
            var id = string.Format(EventBusBuildAnimationTemplate, eventId);
            if (_triggerCollection.ContainsKey(id))
            {
                return BuildAnimation(id);
            }

            return new EmptyIntervalAction(0);
        }

        #region IFeatureProvider

        public IFeature[] GetFeatures()
        {
            // Returns a new array, so callers can't change the internal list through it.
            IFeature[] features = _features.ToArray();
            return features;
        }

        public IFeature GetFeature(string featureId)
        {
            // Returns the first feature with a matching id, or null when none matches.
            return _features.FirstOrDefault(a => a.FeatureId == featureId);
        }

        #endregion

        /// <summary>
        /// Reads the last bonus and mini-game responses from the builder; either may be missing and
        /// is then passed as null. The bonus win is 0 without a bonus response, and the event is
        /// dispatched down through Parent with WinType.Normal.
        /// </summary>
        private void EndBonusGame(FeatureDtoEvent dtoEvent)
        {
            CommonResponse response = MainBuilder.Updated.TryGetMessage<CommonResponse>("LastBonusResponse", out var bonusGameResponse)
                ? bonusGameResponse
                : null;
            SpinMiniGameWinResponse miniGameResponse = MainBuilder.Updated.TryGetMessage<SpinMiniGameWinResponse>("LastMinigameResponse", out var miniGameResponseResult)
                ? miniGameResponseResult
                : null;
            double currentBonusWin = response?.totalWin ?? 0;
            Parent.DispatchDivingEvent(new BonusGameEndedEvent(GameId, currentBonusWin, WinType.Normal, response,
                miniGameResponse,
                Parent.StopToken));
        }

        /// <summary>
        /// Order matters: features are rebuilt from the scatter response, the free-spin indicator
        /// is shown, both mini-game end events are sent, and free spins are added. The state
        /// machine resumes only after the response already holds the new counts.
        /// </summary>
        private void EndMiniGame(FeatureDtoEvent dtoEvent)
        {
            GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent("RebuildAllFeatures",
                StateMachine.Scatter.CurrentResponse, null));
            GameEnvironment.SlotEventDispatcher.Dispatch(
                new SimpleEventWithId("ShowFreeSpinsIndicator"));
            Parent.DispatchDivingEvent(new SlotStateBaseEvent("MinigameEndedEvent", CurrentResponse,
                PreviousResponse));
            Parent.DispatchDivingEvent(new SlotStateBaseEvent("MinigameEndedEventSE", CurrentResponse,
                PreviousResponse));

            SpinMiniGameWinResponse miniGameClickResponse = MainBuilder.Updated.TryGetMessage<SpinMiniGameWinResponse>("miniGameRawResp", out var miniGameClickResponseResult)
                ? miniGameClickResponseResult
                : null;

            AddFreeSpins(miniGameClickResponse);

            StateMachine.Resume();
        }

        /// <summary>
        /// With no mini-game response, the count comes from "fsCount" in the builder; for example,
        /// fsCount 5 raises a FreeSpins.Count of 2 to 7 and adds 5 to FreeSpinsWon and
        /// TotalFreeSpins, with mode id 3 and an initial win of 0.
        /// </summary>
        private void AddFreeSpins(SpinMiniGameWinResponse miniGameClickResponse)
        {
            if (miniGameClickResponse == null)
            {
                var freeSpins = MainBuilder.Updated.GetMessage<object>("fsCount").Int();
                CurrentResponse.FreeSpins.Count += freeSpins;
                CurrentResponse.FreeSpins.IsBegin = true;
                CurrentResponse.FreeSpinsWon += freeSpins;
                CurrentResponse.InitialFsWinAmount = 0;
                CurrentResponse.TotalFreeSpins += freeSpins;
                CurrentResponse.FreeSpinModeId = 3;
                CurrentResponse.FreeSpinsAmount += 0;
                return;
            }

            // Otherwise the chosen scatter feature, ScatterFeatures[Choose], supplies the spin
            // count, so Choose must be a valid index; the response's initial win and mode id
            // replace the current ones.
            CurrentResponse.FreeSpins.Count += miniGameClickResponse.ScatterFeatures[miniGameClickResponse.Choose].FreeSpins;
            CurrentResponse.FreeSpins.IsBegin = true;
            CurrentResponse.FreeSpinsWon += miniGameClickResponse.ScatterFeatures[miniGameClickResponse.Choose].FreeSpins;
            CurrentResponse.InitialFsWinAmount = miniGameClickResponse.InitialFsWinAmount;
            CurrentResponse.TotalFreeSpins += miniGameClickResponse.ScatterFeatures[miniGameClickResponse.Choose].FreeSpins;
            CurrentResponse.FreeSpinModeId = miniGameClickResponse.FreeSpinModeId;
            CurrentResponse.FreeSpinsAmount += miniGameClickResponse.ScatterFeatures[miniGameClickResponse.Choose].FreeSpins;
        }

        /// <summary>
        /// This trigger id and "StateMachine.Idle.Entering" must be present in the registry, or
        /// BuildAnimation throws ArtEngineException.
        /// </summary>
        private void BuildInitToIdleAnimation()
        {
            var action = BuildAnimation("StateMachine.InitToIdle.Finished");
            GameEnvironment.RootScene.StartActionAsync(action);
        }

        private void BuildIdleEnteringAnimation()
        {
            var action = BuildAnimation("StateMachine.Idle.Entering");
            GameEnvironment.RootScene.StartActionAsync(action);
        }

        private AbstractIntervalAction BuildBonusToFreeSpin()
        {
            return BuildAnimation("StateMachine.BonusToFreeSpin");
        }

        /// <summary>
        /// Disposes the engine managers, each feature, the builder registry and the three
        /// subscriptions; the feature loop needs _features set, as InitData does.
        /// </summary>
        protected override void OnDispose()
        {
            Engine.ResourceManager.DisposeIfNotNull();
            Engine.AnimationManager.DisposeIfNotNull();
            Engine.AnimationManager = null;
            foreach (FeatureEngine.Implementation.FeatureEngine feature in _features)
            {
                feature.Dispose();
            }

            _artEngineBuilders.DisposeIfNotNull();
            _startBonusGameSubscription.DisposeIfNotNull();
            _endBonusGameSubscription.DisposeIfNotNull();
            _endMiniGameSubscription.DisposeIfNotNull();
        }
    }
}
