// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game040.Slot.SpinovationsIconModelComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game040.Slot
{
    public partial class SpinovationsIconModelComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
    }
}
