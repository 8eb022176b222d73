// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game438.Slot.UnfortunateMonstersEndFreeSpinPopupBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game438.Slot
{
    public partial class UnfortunateMonstersEndFreeSpinPopupBuilder
    {
        public UnfortunateMonstersEndFreeSpinPopupBuilder() { }
        public UnfortunateMonstersEndFreeSpinPopupBuilder(global::BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.EndFreeSpinPopupBuilder arg0) { }
    }
}
