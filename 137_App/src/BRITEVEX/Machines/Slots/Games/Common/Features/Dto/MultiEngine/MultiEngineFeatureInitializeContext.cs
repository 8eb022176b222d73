// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine.MultiEngineFeatureInitializeContext is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Dto.MultiEngine
{
    public partial class MultiEngineFeatureInitializeContext : global::BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext
    {
        public MultiEngineFeatureInitializeContext() { }
        public virtual global::BRITEVEX.AnimationPlayer.Contracts.IChannelControllable AnimationPlayer { get; set; }
        public virtual dynamic IconModels { get; set; }
        public MultiEngineFeatureInitializeContext(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, dynamic reelEngines, dynamic gameConfigs, dynamic iconModels, dynamic lineModels, dynamic slotsParams, dynamic lineRenderObjects, dynamic iconRenderObjects, global::Monosyne.Game game, global::BRITEVEX.Machines.Resources.MachinesUIFactory machinesUIFactory, global::BRITEVEX.Machines.Resources.MachinesSceneFactory sceneFactory, global::BRITEVEX.Machines.Slots.Components.Infra.SlotStateProvider slotState, global::Monosyne.Scene.V3.ContainerNode rootScene, global::Monosyne.Scene.V3.ContainerNode sounds, global::Monosyne.Scene.V3.ContainerNode featureTopMost, global::Monosyne.Scene.V3.ContainerNode bottomPanelScene, global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher slotEventDispatcher, global::BRITEVEX.Machines.Networking.Model.StartGameResponseEx startGameResponse, dynamic freeSpinSoundModel, dynamic regularSpinSoundModel, dynamic betManager, global::BRITEVEX.Machines.Slots.Games.Common.IStartGameConfig startGameConfig, dynamic animationPlayer, global::BRITEVEX.Machines.Slots.Games.Common.Features.MultiEngineFeatureBuilderComponent arg23, global::BRITEVEX.Machines.UI.TickableObject tickableObject, dynamic promotionsRepositoryComponent, global::BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts.ICompositeTotalBet totalBetComponent, global::BRITEVEX.Machines.Networking.Interfaces.IJackpot jackpotComponent, global::BRITEVEX.Shared.GameMode.OfflineModeOptions offlineModeOptions, global::EventBus.IEventBusPublisher eventBusPublisher, global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider framePulseProvider) { }
        public virtual global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.ReelEngine> ReelEngines { get; set; }
        public virtual dynamic RootScene { get; set; }
        public virtual dynamic SlotParameters { get; set; }
        public virtual dynamic BetManager { get; set; }
        public virtual global::EventBus.IEventBusPublisher EventBusPublisher { get; set; }
        public virtual global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher EventDispatcher { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.Features.IFeatureBuilderLogWriter FeatureLogWriter { get; set; }
        public virtual global::Monosyne.Scene.V3.ContainerNode FeatureTopMostLayer { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider FramePulseProvider { get; set; }
        public virtual global::System.Random Random { get; set; }
        public virtual global::BRITEVEX.Machines.Resources.MachinesSceneFactory SceneFactory { get; set; }
        public virtual global::Monosyne.Scene.V3.ContainerNode SoundScene { get; set; }
        public virtual dynamic StartGameResponse { get; set; }
    }
}
