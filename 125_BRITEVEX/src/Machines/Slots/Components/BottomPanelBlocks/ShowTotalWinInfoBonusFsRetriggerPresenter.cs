/*
 * Initial-amount total-win presenter whose AddTotalWin never resets the display; it only ever
 * adds, so the accumulated total survives bonus free-spin retriggers.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using System;

    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

    using Monosyne;
    using BRITEVEX.EventBusExtensions.Params.SlotSyncEvents;

    public class ShowTotalWinInfoBonusFsRetriggerPresenter : ShowTotalWinInfoWithInitialPresenter
    {
        public ShowTotalWinInfoBonusFsRetriggerPresenter(ITotalWinInfoBlock infoBlock,
            IReelStateProvider reelStateProvider,
            IFramePulse framePulse,
            BetManager betManager,
            SlotStateProvider slotStateProvider,
            StartGameResponseEx startGameResponse,
            Func<bool> condition = null,
            string totalWinRespinAs = null)
            : base(infoBlock, reelStateProvider, framePulse, betManager, slotStateProvider, startGameResponse, condition, totalWinRespinAs)
        {
        }

        /// <summary>
        /// The sync notification is sent first with the old and new totals, even for tiny deltas,
        /// and only a delta above 0.01 is animated. Example: LastValue 12 with delta 0 sends 12 to
        /// 12 and leaves 12 shown, where the base class would animate to 0.
        /// </summary>
        public override void AddTotalWin(double delta)
        {
            this.SlotSyncNotificationStatement.Execute(new TotalWinUpdatingInfo(this.ProgressAnimator.LastValue,
                                                                                this.ProgressAnimator.LastValue + delta));
            if (delta > 0.01)
            {
                this.ProgressAnimator.AnimateDelta(delta, 500f);
            }
        }
    }
}
