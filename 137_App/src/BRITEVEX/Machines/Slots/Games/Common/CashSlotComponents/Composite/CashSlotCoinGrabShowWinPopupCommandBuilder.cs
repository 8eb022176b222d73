// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite.CashSlotCoinGrabShowWinPopupCommandBuilder is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite
{
    public partial class CashSlotCoinGrabShowWinPopupCommandBuilder : global::BRITEVEX.Machines.Slots.Games.Common.SimplePopupCommandBuilder
    {
        public CashSlotCoinGrabShowWinPopupCommandBuilder(global::BRITEVEX.TextValueFormatter.Implementation.Container.RangeFormatContainer arg0, string winCoinGrabPopupPath) : base(winCoinGrabPopupPath) { }
    }
}
