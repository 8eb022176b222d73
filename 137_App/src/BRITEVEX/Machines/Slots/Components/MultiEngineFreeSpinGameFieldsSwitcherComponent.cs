// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.MultiEngineFreeSpinGameFieldsSwitcherComponent is used here but not held by this program.
// The converter from the active game fields to the background state (machine 466 sets it) is stored only: nothing here reads it.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class MultiEngineFreeSpinGameFieldsSwitcherComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public global::System.Func<global::System.Collections.Generic.IEnumerable<int>, string> GameFieldStateConvertor { get; set; }
    }
}
