// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game015.SlotComponents426 is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game015
{
    public partial class SlotComponents426
    {
        public SlotComponents426() { }
        public SlotComponents426(global::BRITEVEX.Machines.Slots.ComponentFactory arg0, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext arg1) { }
    }
}
