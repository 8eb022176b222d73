// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation.ShowCoinsGrabRepeatWinAmountPopupCommandBuilder
// is used here but not held by this program: the coin-grab repeat-win popup, a simple popup loaded from its scene path.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Anticipation
{
    public class ShowCoinsGrabRepeatWinAmountPopupCommandBuilder : global::BRITEVEX.Machines.Slots.Games.Common.SimplePopupCommandBuilder
    {
        public ShowCoinsGrabRepeatWinAmountPopupCommandBuilder(string popupPath) : base(popupPath) { }
    }
}
