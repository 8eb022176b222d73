/*
 * Supplies the Medusa2 total-win presenter in place of the default one; its free-spins win amount
 * is calculated with FreeSpinWinAmountCalculator.CalculateWithInitialAmount.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Games.Game495.BottomPanel
{
    class Medusa2FaceliftBottomPanelPresenterFactory : DefaultFaceliftBottomPanelPresenterFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // BottomPanel is passed as the info block, BottomPanelComponent as the reel state
            // provider, and the panel's FramePulse as the frame pulse, in the order the
            // Medusa2TotalWinInfoPresenter constructor expects.
            return new Medusa2TotalWinInfoPresenter(BottomPanel,
                                                    BottomPanelComponent,
                                                    BottomPanel.FramePulse,
                                                    BetManager,
                                                    GameEnvironment.SlotState).SetFreeSpinsWinAmountCalculator(FreeSpinWinAmountCalculator.CalculateWithInitialAmount);
        }
    }
}
