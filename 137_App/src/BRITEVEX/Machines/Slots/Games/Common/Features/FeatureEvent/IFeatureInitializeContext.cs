// Written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent.IFeatureInitializeContext
// is used here but not held by this program. What a machine's feature builders are initialized with: the machine's
// scenes, engines, models and services (one engine a game field).
using System.Collections.Generic;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent
{
    public interface IFeatureInitializeContext
    {
        BetManager BetManager { get; set; }
        global::EventBus.IEventBusPublisher EventBusPublisher { get; set; }
        global::BRITEVEX.SlotEventDispatcher.ISlotEventDispatcher EventDispatcher { get; set; }
        global::BRITEVEX.Machines.Slots.Games.Common.Features.IFeatureBuilderLogWriter FeatureLogWriter { get; set; }
        ContainerNode FeatureTopMostLayer { get; set; }
        global::BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse.IViewContextDrivenFramePulseProvider FramePulseProvider { get; set; }
        IReadOnlyList<global::ReelsEngine.IIconModel> IconModels { get; set; }
        System.Random Random { get; set; }
        IReadOnlyList<global::ReelsEngine.ReelEngine> ReelEngines { get; set; }
        ContainerNode RootScene { get; set; }
        global::BRITEVEX.Machines.Resources.MachinesSceneFactory SceneFactory { get; set; }
        ContainerNode SoundScene { get; set; }
        StartGameResponseEx StartGameResponse { get; set; }
    }
}
