// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeatureInitializeContext
// is used here but not held by this program. A single-engine machine's feature initialize context: what its feature
// builder component hands on (its argument order), its one engine and icon model as the lists of one; the short form
// (a start response, bet manager and start config) is for a builder initialized by hand. The game's random, the
// builder as the log writer; as the data context its feature sets' detectors and data builders read (models, render
// objects and services, one a list). The factories and tickers no feature reads back are stored only.
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    /// <summary>
    /// One object serves as the feature context, the resource context and the data context, so the
    /// feature builders and their feature sets' detectors and data builders all read the same
    /// instances. Changing a property here changes what every one of those readers sees.
    /// </summary>
    public class FeatureInitializeContext : IFeatureInitializeContext, IFeatureInitializeResourceContext, IFeatureInitializeDataContext
    {
        /// <summary>
        /// Holds the UI factory, the tickable object and the promotions repository from the full
        /// constructor, since none of them has a property. Nothing in this class reads the array
        /// back. The short constructor leaves it null.
        /// </summary>
        private readonly object[] _storedOnly;

        /// <summary>
        /// Runs the short constructor first, which sets StartGameResponse, BetManager and
        /// StartGameConfig, and then fills every other property. Several single values also appear
        /// as one-element lists, so a single-engine machine looks like a machine with one game
        /// field. For example, ReelEngines[0], IconModels[0] and GameConfigs[0] are the reelEngine,
        /// iconModel and gameConfig arguments.
        /// </summary>
        public FeatureInitializeContext(global::Monosyne.Game game, global::BRITEVEX.Machines.Resources.MachinesUIFactory machinesUIFactory,
            global::BRITEVEX.Machines.Resources.MachinesSceneFactory sceneFactory, global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState,
            global::ReelsEngine.ReelEngine reelEngine, global::ReelsEngine.BaseGame.Config.IGameConfig gameConfig, ContainerNode rootScene, ContainerNode sounds,
            ContainerNode featureTopMost, ContainerNode bottomPanelScene, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher,
            global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponent featureBuilder, StartGameResponseEx startGameResponse,
            global::ReelsEngine.IIconModel iconModel, global::ReelsEngine.Lines.ILineModel lineModel, global::BRITEVEX.ReelsEngine.IReelsLinesObject lineRenderObject,
            global::BRITEVEX.ReelsEngine.IReelsIconsObject iconRenderObject, global::ReelsEngine.IReelSoundModel freeSpinSoundModel,
            global::ReelsEngine.IReelSoundModel regularSpinSoundModel, global::BRITEVEX.Machines.Slots.Info.SlotParams @params, BetManager betManager,
            global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig startGameConfig, global::BRITEVEX.Machines.UI.TickableObject tickableObject,
            global::BRITEVEX.Machines.Slots.Components.Promotions.PromotionsRepositoryComponent promotionsRepositoryComponent,
            global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet totalBetComponent,
            global::BRITEVEX.Machines.Networking.Interfaces.IJackpot jackpotComponent, global::BRITEVEX.Shared.GameMode.OfflineModeOptions offlineModeOptions,
            global::EventBus.IEventBusPublisher eventBusPublisher,
            global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider framePulseProvider)
            : this(startGameResponse, betManager, startGameConfig)
        {
            // The explicit data-context SceneFactory returns this same property, so this one
            // assignment feeds both the feature context and the data context.
            SceneFactory = sceneFactory;
            ReelEngine = reelEngine;
            // Has exactly one entry, the same engine as ReelEngine. The two are separate
            // properties, so replacing either one later through its setter leaves the other
            // unchanged.
            ReelEngines = new[] { reelEngine };
            RootScene = rootScene;
            SoundScene = sounds;
            FeatureTopMostLayer = featureTopMost;
            BottomPanelLayer = bottomPanelScene;
            EventDispatcher = slotEventDispatcher;
            // The feature builder component is stored only through its log-writer interface, so
            // features can write to the builder's log but cannot reach its other members through
            // this context.
            FeatureLogWriter = featureBuilder;
            // Icon models exist only as this list, since there is no single icon-model property.
            // Index 0 is the iconModel argument.
            IconModels = new[] { iconModel };
            LineRenderObject = lineRenderObject;
            SlotParams = @params;
            EventBusPublisher = eventBusPublisher;
            FramePulseProvider = framePulseProvider;
            // The null-conditional gives a null Random when no game is passed, instead of
            // throwing. Readers of Random must allow for null in that case.
            Random = game?.Random;
            SlotStateProvider = slotState;
            GameConfigs = new[] { gameConfig };
            LineModels = new[] { lineModel };
            // The same SlotParams instance is stored both as SlotParams and as the only entry of
            // SlotParameters.
            SlotParameters = new[] { @params };
            // lineRenderObject is stored twice, as LineRenderObject and as LineRenders[0].
            // iconRenderObject, on the other hand, appears only as ReelsIconsObjects[0].
            LineRenders = new[] { lineRenderObject };
            ReelsIconsObjects = new[] { iconRenderObject };
            FreeSpinSoundModel = freeSpinSoundModel;
            RegularSpinSoundModel = regularSpinSoundModel;
            TotalBetComponent = totalBetComponent;
            JackpotComponent = jackpotComponent;
            OfflineModeOptions = offlineModeOptions;
            _storedOnly = new object[] { machinesUIFactory, tickableObject, promotionsRepositoryComponent };
        }

        /// <summary>
        /// Sets only the start response, the bet manager and the start config. Every other property
        /// stays null until it is set through its setter, including the lists, so ReelEngines and
        /// IconModels are null rather than empty.
        /// </summary>
        public FeatureInitializeContext(StartGameResponseEx startGameResponse, BetManager betManager,
            global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig startGameConfig)
        {
            StartGameResponse = startGameResponse;
            BetManager = betManager;
            StartGameConfig = startGameConfig;
        }

        /// <summary>
        /// Every property has a public setter, and IFeatureInitializeContext declares setters too.
        /// Any holder of the context can therefore replace a value after construction, and later
        /// readers get the new value.
        /// </summary>
        public global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig StartGameConfig { get; set; }
        public global::BRITEVEX.ReelsEngine.IReelsLinesObject LineRenderObject { get; set; }
        public global::ReelsEngine.ReelEngine ReelEngine { get; set; }
        public ContainerNode RootScene { get; set; }
        public ContainerNode BottomPanelLayer { get; set; }
        public global::BRITEVEX.Machines.Resources.MachinesSceneFactory SceneFactory { get; set; }
        public global::BRITEVEX.Machines.Slots.Info.SlotParams SlotParams { get; set; }
        public BetManager BetManager { get; set; }
        public global::EventBus.IEventBusPublisher EventBusPublisher { get; set; }
        public global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher EventDispatcher { get; set; }
        public global::BRITEVEX.Machines.Slots.Games.Common.Features.IFeatureBuilderLogWriter FeatureLogWriter { get; set; }
        public ContainerNode FeatureTopMostLayer { get; set; }
        public global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider FramePulseProvider { get; set; }
        public IReadOnlyList<global::ReelsEngine.IIconModel> IconModels { get; set; }
        public System.Random Random { get; set; }
        /// <summary>
        /// The list readers index per game field. With the full constructor this list has a count
        /// of 1.
        /// </summary>
        public IReadOnlyList<global::ReelsEngine.ReelEngine> ReelEngines { get; set; }
        public ContainerNode SoundScene { get; set; }
        public StartGameResponseEx StartGameResponse { get; set; }
        public global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider SlotStateProvider { get; set; }
        public IReadOnlyList<global::ReelsEngine.BaseGame.Config.IGameConfig> GameConfigs { get; set; }
        public IReadOnlyList<global::ReelsEngine.Lines.ILineModel> LineModels { get; set; }
        public IReadOnlyList<global::BRITEVEX.Machines.Slots.Info.SlotParams> SlotParameters { get; set; }
        public IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsLinesObject> LineRenders { get; set; }
        public IReadOnlyList<global::BRITEVEX.ReelsEngine.IReelsIconsObject> ReelsIconsObjects { get; set; }
        public global::ReelsEngine.IReelSoundModel FreeSpinSoundModel { get; set; }
        public global::ReelsEngine.IReelSoundModel RegularSpinSoundModel { get; set; }
        public global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet TotalBetComponent { get; set; }
        public global::BRITEVEX.Machines.Networking.Interfaces.IJackpot JackpotComponent { get; set; }
        public global::BRITEVEX.Shared.GameMode.OfflineModeOptions OfflineModeOptions { get; set; }
        /// <summary>
        /// Reading SceneFactory through IFeatureInitializeDataContext returns the same object as
        /// the public SceneFactory, typed as the content-system scene factory. It is null after the
        /// short constructor unless it has been set.
        /// </summary>
        global::ContentSystem.Scenes.SceneFactory IFeatureInitializeDataContext.SceneFactory => SceneFactory;
    }
}
