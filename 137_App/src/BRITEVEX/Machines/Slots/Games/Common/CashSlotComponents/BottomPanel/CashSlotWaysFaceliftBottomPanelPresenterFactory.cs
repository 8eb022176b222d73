// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel.CashSlotWaysFaceliftBottomPanelPresenterFactory
// is used here but not held by this program: the cash slots' facelift presenter factory for a ways machine (the number of ways it
// pays on), in the namespace its machines import.

namespace BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel
{
    public class CashSlotWaysFaceliftBottomPanelPresenterFactory : CashSlotFaceliftBottomPanelPresenterFactory
    {
        public CashSlotWaysFaceliftBottomPanelPresenterFactory(int waysCount, string[] featureIdsForMaxBetPresenter, string[] featureIdsForSpinStopPresenter)
            : base(featureIdsForMaxBetPresenter, featureIdsForSpinStopPresenter)
        {
            WaysCount = waysCount;
        }

        protected int WaysCount { get; }
    }
}
