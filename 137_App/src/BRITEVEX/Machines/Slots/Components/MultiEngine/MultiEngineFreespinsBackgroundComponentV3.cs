// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreespinsBackgroundComponentV3 is used here but not held by this program.
// The machines put it in the multi-engine free-spins background's place, so it is one.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineFreespinsBackgroundComponentV3 : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreeSpinsBackgroundComponent
    {
        public virtual void SetFreeSpinBg() { }
    }
}
