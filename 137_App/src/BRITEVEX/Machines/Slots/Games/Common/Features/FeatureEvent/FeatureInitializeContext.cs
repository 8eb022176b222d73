// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.FeatureInitializeContext is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public partial class FeatureInitializeContext : global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext
    {
        public FeatureInitializeContext() { }
        public FeatureInitializeContext(global::Monosyne.Game game, global::BRITEVEX.Machines.Resources.MachinesUIFactory machinesUIFactory, global::BRITEVEX.Machines.Resources.MachinesSceneFactory sceneFactory, global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState, dynamic reelEngine, dynamic gameConfig, global::Monosyne.Scene.V3.ContainerNode rootScene, global::Monosyne.Scene.V3.ContainerNode sounds, global::Monosyne.Scene.V3.ContainerNode featureTopMost, global::Monosyne.Scene.V3.ContainerNode bottomPanelScene, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureBuilderComponent arg11, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse, dynamic iconModel, dynamic lineModel, dynamic lineRenderObject, dynamic iconRenderObject, dynamic freeSpinSoundModel, dynamic regularSpinSoundModel, global::BRITEVEX.Machines.Slots.Info.SlotParams @params, dynamic betManager, global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig startGameConfig, global::BRITEVEX.Machines.UI.TickableObject tickableObject, dynamic promotionsRepositoryComponent, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet totalBetComponent, global::BRITEVEX.Machines.Networking.Interfaces.IJackpot jackpotComponent, global::BRITEVEX.Shared.GameMode.OfflineModeOptions offlineModeOptions, global::EventBus.IEventBusPublisher eventBusPublisher, global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider framePulseProvider) { }
        public FeatureInitializeContext(global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse, dynamic betManager, global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig startGameConfig) { }
        public virtual global::BRITEVEX.ReelsEngine.IReelsLinesObject LineRenderObject { get; set; }
        public virtual global::ReelsEngine.ReelEngine ReelEngine { get; set; }
        public virtual dynamic RootScene { get; set; }
        public virtual global::BRITEVEX.Machines.Resources.MachinesSceneFactory SceneFactory { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Info.SlotParams SlotParams { get; set; }
        public virtual dynamic BetManager { get; set; }
        public virtual global::EventBus.IEventBusPublisher EventBusPublisher { get; set; }
        public virtual global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher EventDispatcher { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.IFeatureBuilderLogWriter FeatureLogWriter { get; set; }
        public virtual global::Monosyne.Scene.V3.ContainerNode FeatureTopMostLayer { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider FramePulseProvider { get; set; }
        public virtual dynamic IconModels { get; set; }
        public virtual global::System.Random Random { get; set; }
        public virtual global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.ReelEngine> ReelEngines { get; set; }
        public virtual global::Monosyne.Scene.V3.ContainerNode SoundScene { get; set; }
        public virtual dynamic StartGameResponse { get; set; }
    }
}
