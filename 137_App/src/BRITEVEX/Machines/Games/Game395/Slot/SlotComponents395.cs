// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game395.Slot.SlotComponents395 is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game395.Slot
{
    public partial class SlotComponents395
    {
        public SlotComponents395() { }
        protected virtual void Configure() { }
        public virtual void Replace(global::System.Type arg0, global::System.Type arg1, bool arg2) { }
        public SlotComponents395(global::BRITEVEX.Machines.Slots.ComponentFactory arg0, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext arg1) { }
    }
}
