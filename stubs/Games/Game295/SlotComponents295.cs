// Stand-in written from the program's callers: Games.Game295.SlotComponents295 is used here but not held by this program.

namespace Games.Game295
{
    public partial class SlotComponents295
    {
        public SlotComponents295() { }
        public SlotComponents295(global::BRITEVEX.Machines.Slots.ComponentFactory arg0, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext arg1) { }
    }
}
