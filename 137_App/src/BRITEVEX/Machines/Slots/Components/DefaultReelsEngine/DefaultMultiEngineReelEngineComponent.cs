// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.DefaultReelsEngine.DefaultMultiEngineReelEngineComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.DefaultReelsEngine
{
    public partial class DefaultMultiEngineReelEngineComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public DefaultMultiEngineReelEngineComponent() { }
        protected virtual global::ReelsEngine.ReelEngine CreateReelEngine(int index) => default;
        public DefaultMultiEngineReelEngineComponent(global::Monosyne.Game game, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent, global::BRITEVEX.Machines.Slots.Components.FakeReels.IMultiEngineIconEnumerator iconEnumeratorComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconRenderObjectComponent iconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineAnimIconRenderObjectComponent animIconRenderObjectComponent, global::BRITEVEX.Machines.Slots.Components.IconModelComponent iconModelComponent) { }
        public virtual global::ReelsEngine.IIconModel GetIconModel(int index) => default;
        public virtual dynamic ReelEngines { get; set; }
        public event global::System.Action<global::BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo, int> ReelStopped;
        public virtual void SetActivityDetector(dynamic arg0) { }
        public event global::System.Action<global::BRITEVEX.Machines.Slots.Components.MultiEngine.EngineInfo> SlotsStopped;
    }
}
