/*
 * Supplies this game's bottom-panel presenters on top of the cash-slot facelift factory. One is a
 * welcome text in the total-win area, given the number of regular-mode game fields. The other is a
 * total-win presenter whose free-spin amount uses the accumulated-win calculator.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Games.Game480.Slot.BottomPanel
{
    internal class CashSquadBottomPanelPresenterFactory : CashSlotFaceliftBottomPanelPresenterFactory
    {
        public CashSquadBottomPanelPresenterFactory(
            string[] featureIdsForMaxBetPresenter,
            string[] featureIdsForSpinStopPresenter)
            : base(featureIdsForMaxBetPresenter, featureIdsForSpinStopPresenter)
        {
        }

        public override IBottomPanelPresenter CreateWelcomeTextPresenter()
        {
            return new WelcomeTextInTotalWinPresenter(
                BottomPanel,
                CashSquadConstants.RegularModeGameFields.Length);
        }

        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // The as cast yields null when BottomPanel does not implement ITotalWinInfoBlock. The
            // calculator is attached after construction as a method group.
            return new CashSlotTotalWinInfoPresenter(
                    BottomPanel as ITotalWinInfoBlock,
                    BottomPanelComponent,
                    BottomPanel.FramePulse,
                    BetManager,
                    GameEnvironment.SlotState)
                .SetFreeSpinsWinAmountCalculator(FreeSpinWinAmountCalculator.CalculateWithAccumulatedWinAmount);
        }
    }
}
