// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game015.SlotComponents384 is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game015
{
    public partial class SlotComponents384
    {
        public SlotComponents384() { }
        public SlotComponents384(global::BRITEVEX.Machines.Slots.ComponentFactory arg0, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext arg1) { }
    }
}
