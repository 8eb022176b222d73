/*
 * A manual-balance accumulative total-win presenter that asks for the win amount to be set
 * manually only while the slot is in the AfterResponse state.
 */
using Monosyne;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Games.Game495.BottomPanel
{
    public class Medusa2TotalWinInfoPresenter : ManualBalanceAccumulativeTotalWinInfoPresenter
    {
        public Medusa2TotalWinInfoPresenter(ITotalWinInfoBlock infoBlock, IReelStateProvider reelStateProvider, IFramePulse framePulse, BetManager betManager, SlotStateProvider slotStateProvider) : base(infoBlock, reelStateProvider, framePulse, betManager, slotStateProvider)
        {
           
        }

        /// <summary>
        /// Compares the slot state provider's current state on each call, so the answer follows
        /// state changes; in every state other than AfterResponse this returns false.
        /// </summary>
        protected override bool ShouldManualSetWinAmount()
        {
            return SlotStateProvider.State == SlotState.AfterResponse;
        }
    }
}
