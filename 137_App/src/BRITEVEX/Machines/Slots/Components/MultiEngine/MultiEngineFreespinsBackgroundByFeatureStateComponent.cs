// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreespinsBackgroundByFeatureStateComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineFreespinsBackgroundByFeatureStateComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreeSpinsBackgroundComponent
    {
        public virtual dynamic ReelBgObject { get; set; }
        public virtual void SetActiveState(dynamic slotBgObject, string arg1) { }
        public virtual void SetFreeSpinBg() { }
        public virtual dynamic SlotBgObject { get; set; }
    }
}
