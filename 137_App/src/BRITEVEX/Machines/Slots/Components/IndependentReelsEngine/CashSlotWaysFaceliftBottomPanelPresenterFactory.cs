// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.IndependentReelsEngine.CashSlotWaysFaceliftBottomPanelPresenterFactory is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.IndependentReelsEngine
{
    public partial class CashSlotWaysFaceliftBottomPanelPresenterFactory
    {
        public CashSlotWaysFaceliftBottomPanelPresenterFactory() { }
        public CashSlotWaysFaceliftBottomPanelPresenterFactory(int arg0, string[] arg1, string[] arg2) { }
    }
}
