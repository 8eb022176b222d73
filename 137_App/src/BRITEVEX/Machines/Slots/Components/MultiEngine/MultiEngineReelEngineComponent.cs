// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelEngineComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineReelEngineComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public MultiEngineReelEngineComponent() { }
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> ExtractSubViewReels(int i, global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> arg1) => default;
        public MultiEngineReelEngineComponent(dynamic game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconEnumeratorComponent iconEnumeratorComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconRenderObjectComponent iconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnimIconRenderObjectComponent animIconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Components.IconModelComponent iconModelComponent) { }
        public event global::System.Action<global::BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo, int> ReelAccelerated;
        public event global::System.Action<global::BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo, int> ReelDirectionChanged;
        public virtual global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.ReelEngine> ReelEngines { get; set; }
        public event global::System.Action<global::BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo, int> ReelStarting;
        public event global::System.Action<global::BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo, int> ReelStopped;
        public event global::System.Action<global::BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo> SlotsAccelerated;
        public event global::System.Action<global::BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo> SlotsStopped;
    }
}
