// Stand-in written from the program's callers: Games.Game361.SlotComponents361 is used here but not held by this program.

namespace Games.Game361
{
    public partial class SlotComponents361
    {
        public SlotComponents361() { }
        public SlotComponents361(global::BRITEVEX.Machines.Slots.ComponentFactory arg0, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext arg1) { }
    }
}
