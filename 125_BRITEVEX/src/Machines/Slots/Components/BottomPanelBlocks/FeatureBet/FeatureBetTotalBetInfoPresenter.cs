/*
 * Keeps a total bet info block showing the composite total bet. The text is set once in the
 * constructor, and again each time the composite bet raises its change event, until Dispose
 * unsubscribes.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.FeatureBet
{
    public class FeatureBetTotalBetInfoPresenter : IBottomPanelInfoPresenter
    {
        private readonly ITotalBetInfoBlock _infoBlock;
        private readonly BetManager _betManager;
        private readonly ICompositeTotalBet _compositeTotalBet;

        public FeatureBetTotalBetInfoPresenter(
            ITotalBetInfoBlock infoBlock,
            BetManager betManager,
            ICompositeTotalBet compositeTotalBet)
        {
            _infoBlock = infoBlock;
            _betManager = betManager;
            _compositeTotalBet = compositeTotalBet;
            _compositeTotalBet.CompositeTotalBetChanged += CompositeTotalBetOnCompositeTotalBetChanged;
            // Sets the text straight away, so the block is correct before any change event is
            // raised.
            SetTotalBet();
        }

        private void CompositeTotalBetOnCompositeTotalBetChanged()
        {
            SetTotalBet();
        }

        public void Dispose()
        {
            // Without this unsubscription, the composite bet would keep this presenter alive and
            // keep updating the block after disposal.
            _compositeTotalBet.CompositeTotalBetChanged -= CompositeTotalBetOnCompositeTotalBetChanged;
        }

        private void SetTotalBet()
        {
            _infoBlock.SetTotalBetInfoText(_compositeTotalBet.CurrentTotalBet, false);
        }
    }
}
