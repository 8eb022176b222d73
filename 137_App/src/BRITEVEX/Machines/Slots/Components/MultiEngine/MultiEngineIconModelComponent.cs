// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineIconModelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineIconModelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public MultiEngineIconModelComponent() { }
        public virtual global::System.Collections.Generic.IReadOnlyList<global::ReelsEngine.IIconModel> IconModels { get; set; }
        public MultiEngineIconModelComponent(global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelConfigComponent configComponent) { }
        protected global::BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.IIconModelFactory IconModelFactory;
        public virtual void SetIconModelFactory(global::BRITEVEX.Machines.Slots.Components.MultiEngine.IconModelFactorys.IIconModelFactory iconModelFactory) => IconModelFactory = iconModelFactory;
        public int MaxIconCount { get; set; } = 33;
    }
}
