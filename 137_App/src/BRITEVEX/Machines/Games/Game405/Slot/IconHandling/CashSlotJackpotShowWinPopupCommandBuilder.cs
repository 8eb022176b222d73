// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game405.Slot.IconHandling.CashSlotJackpotShowWinPopupCommandBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game405.Slot.IconHandling
{
    public partial class CashSlotJackpotShowWinPopupCommandBuilder
    {
        public CashSlotJackpotShowWinPopupCommandBuilder() { }
        public CashSlotJackpotShowWinPopupCommandBuilder(dynamic jackpotsNames) { }
    }
}
