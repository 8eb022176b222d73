// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineLineModelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineLineModelComponent : global::BRITEVEX.Machines.Slots.Components.LineModelComponent
    {
        public MultiEngineLineModelComponent() { }
        protected virtual global::ReelsEngine.Lines.ILineModel CreateLineModel(int index, int lineWidth) => default;
        public virtual dynamic LineConfigs { get; set; }
        public virtual global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.Lines.ILineModel> LineModels { get; set; }
        public MultiEngineLineModelComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent) { }
    }
}
