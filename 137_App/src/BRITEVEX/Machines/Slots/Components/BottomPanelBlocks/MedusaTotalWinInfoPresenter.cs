// Written from the program's callers: BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.MedusaTotalWinInfoPresenter (machine 374's total win
// presenter) is used here but not held by this program: the bottom panel's total win presenter; the slot state it is handed is stored
// only (nothing in the tree reads it back).
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using Monosyne;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public class MedusaTotalWinInfoPresenter : ShowTotalWinInfoPresenter
    {
        public MedusaTotalWinInfoPresenter(ITotalWinInfoBlock infoBlock, IReelStateProvider reelStateProvider, IFramePulse framePulse,
            BetManager betManager, Infra.SlotStateProvider slotState)
            : base(infoBlock, reelStateProvider, framePulse, betManager)
        {
            SlotState = slotState;
        }

        protected Infra.SlotStateProvider SlotState { get; }
    }
}
