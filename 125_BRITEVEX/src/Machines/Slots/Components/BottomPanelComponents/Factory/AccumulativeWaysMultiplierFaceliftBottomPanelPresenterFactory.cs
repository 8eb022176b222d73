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
    public class AccumulativeWaysMultiplierFaceliftBottomPanelPresenterFactory : WaysMultiplierFaceliftBottomPanelPresenterFactory
    {
        public AccumulativeWaysMultiplierFaceliftBottomPanelPresenterFactory(int waysCount) : base(waysCount)
        {
        }

        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            // Same as the accumulative variant but also passes StartGameResponse; null is passed
            // for the argument before it.
            return new ManualBalanceAccumulativeTotalWinInfoPresenter(BottomPanel, BottomPanelComponent,
                BottomPanel.FramePulse, BetManager, GameEnvironment.SlotState, null, BottomPanelComponent.StartGameResponse)
                .SetFreeSpinsWinAmountCalculator(FreeSpinWinAmountCalculator.CalculateWithInitialAmount);
        }
    }
}
