// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public partial interface IFeatureInitializeContext
    {
        dynamic BetManager { get; set; }
        global::EventBus.IEventBusPublisher EventBusPublisher { get; set; }
        global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher EventDispatcher { get; set; }
        global::BRITEVEX.Machines.Slots.Games.Common.Features.IFeatureBuilderLogWriter FeatureLogWriter { get; set; }
        global::Monosyne.Scene.V3.ContainerNode FeatureTopMostLayer { get; set; }
        global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider FramePulseProvider { get; set; }
        dynamic IconModels { get; set; }
        global::System.Random Random { get; set; }
        global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.ReelEngine> ReelEngines { get; set; }
        dynamic RootScene { get; set; }
        global::BRITEVEX.Machines.Resources.MachinesSceneFactory SceneFactory { get; set; }
        global::Monosyne.Scene.V3.ContainerNode SoundScene { get; set; }
        dynamic StartGameResponse { get; set; }
    }
}
