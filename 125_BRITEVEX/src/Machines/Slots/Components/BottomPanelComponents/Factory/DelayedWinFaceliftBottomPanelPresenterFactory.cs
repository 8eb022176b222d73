/*
 * Plugs two win calculators into the accumulative total win presenter, one for regular spins and
 * one for free spins. Both reduce the win by the delayed prize pool amount found in the response.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using System.Linq;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Factory
{
    /// <summary> Используется для одновременного показа выигрыша и счетчика отложенного призового фонда (Delayed Prize Pool).
    /// Из отображаемого выигрыша вычитается сумма отложенного призового фонда. </summary>
    public class DelayedWinFaceliftBottomPanelPresenterFactory : AccumulativeInitialTotalWinBottomPanelPresentoryFactory
    {
        public override IShowTotalWinInfoPresenter CreateShowTotalWinInfoPresenter()
        {
            return new ManualBalanceAccumulativeTotalWinInfoPresenter(BottomPanel, BottomPanelComponent,
                    BottomPanel.FramePulse, BetManager, GameEnvironment.SlotState)
                .SetRegularWinAmountCalculator(CalculateRegularWin)
                .SetFreeSpinsWinAmountCalculator(CalculateFreeSpins);
        }

        protected static double CalculateRegularWin(SpinResponseEx response)
        {
            // Example: a WinAmount of 500 with a pool of 120 shows 380. The result is not clamped,
            // so a pool larger than the win gives a negative number.
            return response.WinAmount - GetDelayedValue(response);
        }

        protected static double CalculateFreeSpins(SpinResponseEx response)
        {
            // Example: a FreeSpinsAmount of 300 plus an InitialFsWinAmount of 200, minus a pool of
            // 120, gives 380.
            return response.FreeSpinsAmount + response.InitialFsWinAmount - GetDelayedValue(response);
        }

        private static double GetDelayedValue(SpinResponseEx response)
        {
            double win = 0;
            // Only the first matching feature state counts. With none, the amount is 0 and the win
            // is shown whole.
            var bonus = response.FeatureStates.FirstOrDefault(x => x.FeatureType == "DELAYED_PRIZE_POOL");
            if (bonus != null) win = bonus.GetPrizePoolAmount();
            return win;
        }
    }
}
