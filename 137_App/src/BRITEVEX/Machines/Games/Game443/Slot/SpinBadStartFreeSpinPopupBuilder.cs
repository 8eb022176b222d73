// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game443.Slot.SpinBadStartFreeSpinPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game443.Slot
{
    public partial class SpinBadStartFreeSpinPopupBuilder : global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinPopupBuilder
    {
    }
}
