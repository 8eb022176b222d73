using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.Utils;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    /// <summary> Учитывает FreeSpinsAmount + InitialFsWinAmount(ранее выигранные)
    /// Отображает накопленный выигрыш, а не ячейку с общим выигрышем 
    /// накопленные выигрыш за фриспины остаются в счетчике , а не пропадают в нижней панели</summary>
    public class AccumulativeInitialTotalWinBottomPanelPresentoryFactory : FeatureBetFaceliftBottomPanelPresenteryFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // The free-spin total includes the initial free-spin win, so the counter keeps earlier
            // winnings instead of resetting.
            return new ManualBalanceAccumulativeTotalWinInfoPresenter(BottomPanel, BottomPanelComponent,
                BottomPanel.FramePulse, BetManager, GameEnvironment.SlotState)
                .SetFreeSpinsWinAmountCalculator(FreeSpinWinAmountCalculator.CalculateWithInitialAmount);
        }
    }
}
