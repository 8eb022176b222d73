// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine.MultiEngineFeatureInitializeContext
// is used here but not held by this program. A multi-engine machine's feature initialize context: what its feature
// builder component hands on (its argument order), the engines, icon models and slot parameters one a game field; the
// game's random, the builder as the log writer; as the data context its feature sets' detectors and data builders read.
// What no feature reads back is stored only.
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine
{
    /// <summary>
    /// A single instance serves as initialize, resource and data context at once, so a detector or
    /// builder handed any of the three interfaces reads the same property values. Every property
    /// has a public setter, so a value can be replaced after construction. Each of the two
    /// constructors assigns every property by hand, so a new property must be added to both, or
    /// derived contexts will start without it.
    /// </summary>
    public class MultiEngineFeatureInitializeContext : IFeatureInitializeContext, IFeatureInitializeResourceContext, IFeatureInitializeDataContext
    {
        /// <summary>
        /// Holds the response holder, UI factory, tickable object and promotions repository, in
        /// that order; no property exposes them. The copy constructor passes on this same array,
        /// not a new one.
        /// </summary>
        private readonly object[] _storedOnly;

        /// <summary>
        /// Each argument is stored as given, with no null checks. Only game is reduced, to its
        /// Random, and the four stored-only arguments go into the array. Assignment order does not
        /// follow parameter order and has no effect, since no assignment reads another property.
        /// </summary>
        public MultiEngineFeatureInitializeContext(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent multiEngineResponseHolderComponent,
            IReadOnlyList<global::ReelsEngine.ReelEngine> reelEngines, IReadOnlyList<global::ReelsEngine.BaseGame.Config.IGameConfig> gameConfigs,
            IReadOnlyList<global::ReelsEngine.IIconModel> iconModels, IReadOnlyList<global::ReelsEngine.Lines.ILineModel> lineModels,
            IReadOnlyList<global::BRITEVEX.Machines.Slots.Info.SlotParams> slotsParams, IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsLinesObject> lineRenderObjects,
            IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsIconsObject> iconRenderObjects, global::Monosyne.Game game,
            global::BRITEVEX.Machines.Resources.MachinesUIFactory machinesUIFactory, global::BRITEVEX.Machines.Resources.MachinesSceneFactory sceneFactory,
            global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState, ContainerNode rootScene, ContainerNode sounds,
            ContainerNode featureTopMost, ContainerNode bottomPanelScene, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher,
            StartGameResponseEx startGameResponse, global::ReelsEngine.IReelSoundModel freeSpinSoundModel, global::ReelsEngine.IReelSoundModel regularSpinSoundModel,
            BetManager betManager, global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig startGameConfig,
            global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable animationPlayer,
            global::BRITEVEX.Machines.Slots.Games.Common.Features.MultiEngineFeatureBuilderComponent featureBuilder,
            global::BRITEVEX.Machines.UI.TickableObject tickableObject,
            global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent promotionsRepositoryComponent,
            global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet totalBetComponent,
            global::BRITEVEX.Machines.Networking.Interfaces.IJackpot jackpotComponent, global::BRITEVEX.Shared.GameMode.OfflineModeOptions offlineModeOptions,
            global::EventBus.IEventBusPublisher eventBusPublisher,
            global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider framePulseProvider)
        {
            // Lists such as ReelEngines, IconModels and SlotParameters keep the caller's own list
            // objects, not copies, so later changes the caller makes to a mutable list show
            // through here.
            ReelEngines = reelEngines;
            IconModels = iconModels;
            SlotParameters = slotsParams;
            SceneFactory = sceneFactory;
            RootScene = rootScene;
            SoundScene = sounds;
            FeatureTopMostLayer = featureTopMost;
            BottomPanelLayer = bottomPanelScene;
            EventDispatcher = slotEventDispatcher;
            StartGameResponse = startGameResponse;
            BetManager = betManager;
            StartGameConfig = startGameConfig;
            AnimationPlayer = animationPlayer;
            // The feature builder component is kept only under its log-writer interface, so code
            // reading this property sees only the log-writer members.
            FeatureLogWriter = featureBuilder;
            EventBusPublisher = eventBusPublisher;
            FramePulseProvider = framePulseProvider;
            // A null game leaves Random null instead of throwing. Otherwise features get the
            // object the game's Random property returns, not a new generator.
            Random = game?.Random;
            GameConfigs = gameConfigs;
            LineModels = lineModels;
            LineRenders = lineRenderObjects;
            ReelsIconsObjects = iconRenderObjects;
            SlotStateProvider = slotState;
            FreeSpinSoundModel = freeSpinSoundModel;
            RegularSpinSoundModel = regularSpinSoundModel;
            TotalBetComponent = totalBetComponent;
            JackpotComponent = jackpotComponent;
            OfflineModeOptions = offlineModeOptions;
            // The array is built once, here; its element order is the only record of which object
            // is which.
            _storedOnly = new object[] { multiEngineResponseHolderComponent, machinesUIFactory, tickableObject, promotionsRepositoryComponent };
        }

        /// <summary>A context holding what the given one holds (a derived context adds its own to it).</summary>
        protected MultiEngineFeatureInitializeContext(MultiEngineFeatureInitializeContext context)
        {
            // This is a shallow copy: every property takes the source's reference, so lists, scene
            // nodes and components are shared with the source. Setting a property on either
            // context afterwards does not change the other. A null context throws at this first
            // read. This list of assignments must stay in step with the one in the public
            // constructor.
            AnimationPlayer = context.AnimationPlayer;
            StartGameConfig = context.StartGameConfig;
            IconModels = context.IconModels;
            ReelEngines = context.ReelEngines;
            RootScene = context.RootScene;
            BottomPanelLayer = context.BottomPanelLayer;
            SlotParameters = context.SlotParameters;
            BetManager = context.BetManager;
            EventBusPublisher = context.EventBusPublisher;
            EventDispatcher = context.EventDispatcher;
            FeatureLogWriter = context.FeatureLogWriter;
            FeatureTopMostLayer = context.FeatureTopMostLayer;
            FramePulseProvider = context.FramePulseProvider;
            Random = context.Random;
            SceneFactory = context.SceneFactory;
            SoundScene = context.SoundScene;
            StartGameResponse = context.StartGameResponse;
            SlotStateProvider = context.SlotStateProvider;
            GameConfigs = context.GameConfigs;
            LineModels = context.LineModels;
            LineRenders = context.LineRenders;
            ReelsIconsObjects = context.ReelsIconsObjects;
            FreeSpinSoundModel = context.FreeSpinSoundModel;
            RegularSpinSoundModel = context.RegularSpinSoundModel;
            TotalBetComponent = context.TotalBetComponent;
            JackpotComponent = context.JackpotComponent;
            OfflineModeOptions = context.OfflineModeOptions;
            // The array itself is shared, so the derived context holds the same four objects as
            // the source.
            _storedOnly = context._storedOnly;
        }

        /// <summary>
        /// Public setters let whoever holds the context replace a value; a context copied earlier
        /// through the protected constructor keeps the old reference.
        /// </summary>
        public global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable AnimationPlayer { get; set; }
        public global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig StartGameConfig { get; set; }
        public IReadOnlyList<global::ReelsEngine.IIconModel> IconModels { get; set; }
        public IReadOnlyList<global::ReelsEngine.ReelEngine> ReelEngines { get; set; }
        public ContainerNode RootScene { get; set; }
        public ContainerNode BottomPanelLayer { get; set; }
        public IReadOnlyList<global::BRITEVEX.Machines.Slots.Info.SlotParams> SlotParameters { get; set; }
        public BetManager BetManager { get; set; }
        public global::EventBus.IEventBusPublisher EventBusPublisher { get; set; }
        public global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher EventDispatcher { get; set; }
        public global::BRITEVEX.Machines.Slots.Games.Common.Features.IFeatureBuilderLogWriter FeatureLogWriter { get; set; }
        public ContainerNode FeatureTopMostLayer { get; set; }
        public global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider FramePulseProvider { get; set; }
        public System.Random Random { get; set; }
        public global::BRITEVEX.Machines.Resources.MachinesSceneFactory SceneFactory { get; set; }
        public ContainerNode SoundScene { get; set; }
        public StartGameResponseEx StartGameResponse { get; set; }
        public global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider SlotStateProvider { get; set; }
        public IReadOnlyList<global::ReelsEngine.BaseGame.Config.IGameConfig> GameConfigs { get; set; }
        public IReadOnlyList<global::ReelsEngine.Lines.ILineModel> LineModels { get; set; }
        public IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsLinesObject> LineRenders { get; set; }
        public IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsIconsObject> ReelsIconsObjects { get; set; }
        public global::ReelsEngine.IReelSoundModel FreeSpinSoundModel { get; set; }
        public global::ReelsEngine.IReelSoundModel RegularSpinSoundModel { get; set; }
        public global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet TotalBetComponent { get; set; }
        public global::BRITEVEX.Machines.Networking.Interfaces.IJackpot JackpotComponent { get; set; }
        public global::BRITEVEX.Shared.GameMode.OfflineModeOptions OfflineModeOptions { get; set; }
        /// <summary>
        /// The data-context interface types its scene factory as ContentSystem's SceneFactory. This
        /// explicit member returns the public MachinesSceneFactory property through that type and
        /// reads it each time, so assigning SceneFactory also changes what the interface returns,
        /// and a null property gives null here.
        /// </summary>
        global::ContentSystem.Scenes.SceneFactory IFeatureInitializeDataContext.SceneFactory => SceneFactory;
    }
}
