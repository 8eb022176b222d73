/*
 * Total-win presenter for respins that can also be given a response from outside: UpdateTotalWin
 * stores it and shows its CollapsingWinAmount at once.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using Interfaces;
    using Monosyne;
    using Networking.Model;
    using UI.Panels.BottomPanelItems;

    public class ShowRespinTotalWinInfoPresenter : ShowTotalWinInfoPresenter, IUpdateShowTotalWinInfoPresenter
    {
        public ShowRespinTotalWinInfoPresenter(ITotalWinInfoBlock infoBlock,
            IReelStateProvider reelStateProvider,
            IFramePulse framePulse,
            BetManager betManager) : base(infoBlock, reelStateProvider, framePulse, betManager)
        {
        }

        public virtual void UpdateTotalWin(SpinResponseEx spinResponseEx)
        {
            this.SpinResponse = spinResponseEx;
            this.SetTotalWin(spinResponseEx.CollapsingWinAmount);
        }

        /// <summary>
        /// At spin end the collapsing amount is shown while the response is collapsing, and the
        /// plain WinAmount otherwise; with no response yet nothing changes.
        /// </summary>
        protected override void OnEndSpins()
        {
            if (this.SpinResponse == null) return;

            this.SetTotalWin(this.SpinResponse.IsCollapsing ? this.SpinResponse.CollapsingWinAmount : this.SpinResponse.WinAmount);
        }
    }
}
