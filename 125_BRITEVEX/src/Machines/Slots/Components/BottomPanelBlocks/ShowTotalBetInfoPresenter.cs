/*
 * Mirrors BetManager.TotalBet into the total-bet info block: once at construction, so the block is
 * filled before any change, and then on every TotalBetChanged until Dispose removes the handler.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

    public class ShowTotalBetInfoPresenter : IBottomPanelInfoPresenter
    {
        private readonly ITotalBetInfoBlock _infoBlock;
        private readonly BetManager _betManager;

        public ShowTotalBetInfoPresenter(ITotalBetInfoBlock infoBlock, BetManager betManager)
        {
            this._infoBlock = infoBlock;
            this._betManager = betManager;
            
            this.SetTotalBet();
            this._betManager.TotalBetChanged += this.SetTotalBet;
        }

        public void Dispose()
        {
            this._betManager.TotalBetChanged -= this.SetTotalBet;
        }

        private void SetTotalBet()
        {
            // Reads the current TotalBet on every call, because the change event carries no value.
            this._infoBlock.SetTotalBetInfoText(this._betManager.TotalBet, false);
        }
    }
}
