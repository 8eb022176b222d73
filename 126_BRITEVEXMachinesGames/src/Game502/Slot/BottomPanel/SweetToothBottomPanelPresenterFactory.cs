/*
 * Supplies the Sweet Tooth bottom panel with two presenters that replace the cash slot facelift
 * defaults, while the base builds the rest from the two feature id arrays passed through the
 * constructor.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.FeatureBet;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.BottomPanel;

namespace BRITEVEX.Machines.Games.Game502.Slot.BottomPanel
{
    internal class SweetToothBottomPanelPresenterFactory : CashSlotFaceliftBottomPanelPresenterFactory
    {
        public SweetToothBottomPanelPresenterFactory(string[] featureIdsForMaxBetPresenter, string[] featureIdsForSpinStopPresenter) : base(featureIdsForMaxBetPresenter, featureIdsForSpinStopPresenter)
        {

        }

        public override IBottomPanelPresenter CreateWelcomeTextPresenter()
        {
            // The welcome text is shown in the total win area, using the bet manager's maximum
            // line count and the "lines_feature" id.
            return new WelcomeTextInTotalWinPresenter(BottomPanel, BetManager.MaxLines, "lines_feature");
        }

        public override IBottomPanelInfoPresenter CreateShowTotalBetInfoPresenter()
        {
            return new FeatureBetTotalBetInfoPresenter(BottomPanel, BetManager, BottomPanelComponent.CompositeTotalBet);
        }
    }
}
