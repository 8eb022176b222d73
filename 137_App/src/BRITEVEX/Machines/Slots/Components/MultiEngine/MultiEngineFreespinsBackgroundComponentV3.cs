// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineFreespinsBackgroundComponentV3 is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public partial class MultiEngineFreespinsBackgroundComponentV3 : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        protected virtual bool HandleEvent(global::Core.Controllers.Infra.Events.IEvent e) => default;
        public virtual void SetFreeSpinBg() { }
        public virtual void SetStates(global::System.Collections.Generic.Dictionary<string, int> freespinsElementsStateNames) { }
    }
}
