// Stand-in written from the program's callers: Games.Game357.SlotComponents357 is used here but not held by this program.

namespace Games.Game357
{
    public partial class SlotComponents357
    {
        public SlotComponents357() { }
        public SlotComponents357(global::BRITEVEX.Machines.Slots.ComponentFactory arg0, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext arg1) { }
    }
}
