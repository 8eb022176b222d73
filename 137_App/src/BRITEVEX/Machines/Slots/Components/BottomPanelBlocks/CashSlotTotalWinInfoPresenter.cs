// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.CashSlotTotalWinInfoPresenter is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public partial class CashSlotTotalWinInfoPresenter
    {
        public CashSlotTotalWinInfoPresenter() { }
        public CashSlotTotalWinInfoPresenter(global::BRITEVEX.Machines.UI.Panels.BottomPanelItems.ITotalWinInfoBlock arg0, dynamic bottomPanelComponent, dynamic framePulse, global::BRITEVEX.Machines.BetManager betManager, dynamic slotState) { }
    }
}
