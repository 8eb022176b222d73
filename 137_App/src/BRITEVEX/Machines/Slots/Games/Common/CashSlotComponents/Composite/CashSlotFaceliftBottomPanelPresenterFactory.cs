// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite.CashSlotFaceliftBottomPanelPresenterFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.Composite
{
    public partial class CashSlotFaceliftBottomPanelPresenterFactory
    {
        public CashSlotFaceliftBottomPanelPresenterFactory() { }
        public CashSlotFaceliftBottomPanelPresenterFactory(string[] arg0, string[] arg1) { }
    }
}
