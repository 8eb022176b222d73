// The cash slots' total win presenter (BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.CashSlotTotalWinInfoPresenter),
// written from its caller (machine 480's bottom panel presenter factory): the total win presenter of the bottom panel; the
// slot state it is handed is stored only (nothing in the tree reads it back).
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using Monosyne;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public partial class CashSlotTotalWinInfoPresenter : ShowTotalWinInfoPresenter
    {
        public CashSlotTotalWinInfoPresenter(ITotalWinInfoBlock infoBlock, IReelStateProvider reelStateProvider, IFramePulse framePulse,
            BetManager betManager, Infra.SlotStateProvider slotState)
            : base(infoBlock, reelStateProvider, framePulse, betManager)
        {
            SlotState = slotState;
        }

        protected Infra.SlotStateProvider SlotState { get; }
    }
}
