// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.ShowCoinsGrabRepeatWinAmountPopupCommandBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation
{
    public partial class ShowCoinsGrabRepeatWinAmountPopupCommandBuilder
    {
        public ShowCoinsGrabRepeatWinAmountPopupCommandBuilder() { }
        public ShowCoinsGrabRepeatWinAmountPopupCommandBuilder(string arg0) { }
    }
}
