// Stand-in written from the program's callers: BRITEVEX.Contracts.Slots.ToggleAction is used here but not held by this program.

namespace BRITEVEX.Contracts.Slots
{
    public partial class ToggleAction
    {
        public ToggleAction() { }
        public virtual bool IsOn { get; set; }
        public ToggleAction(global::System.Action arg0, global::System.Action arg1) { }
        public virtual void ToggleOff() { }
        public virtual void Toggle() { }
    }
}
