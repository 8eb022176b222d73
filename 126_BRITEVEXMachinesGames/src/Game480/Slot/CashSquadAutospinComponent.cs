/*
 * Continues autospin each time idle is entered, unless ShouldSkipContinueAutospin says to skip.
 * When the round just finished free spins with a win, it first waits
 * CashSquadConstants.DelayForUpdateWinAmountOnAutoSpin before handing over to the base continue
 * logic.
 */
using System.Threading.Tasks;
using BRITEVEX.Analytics;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game480.Slot
{

    internal class CashSquadAutospinComponent : AutospinComponent
    {
        public CashSquadAutospinComponent(MachinesEventAggregator machinesEventAggregator, RenvatraAnalytics analytics)
            : base(machinesEventAggregator, analytics)
        {
        }

        protected override void IdleOnEntered()
        {
            if (ShouldSkipContinueAutospin())
            {
                return;
            }

            TryToContinueAutoSpinWithDelay();
        }

        /// <summary>
        /// This is async void, so IdleOnEntered returns at once and the base continue call runs
        /// later, after the await. Without the delay condition the continue call runs straight
        /// away, but still through this method.
        /// </summary>
        private async void TryToContinueAutoSpinWithDelay()
        {
            if (CurrentResponse.Spin.WasFreeSpinsLastRound && CurrentResponse.WinType != WinType.WIN_TYPE_NONE)
            {
                await Task.Delay(CashSquadConstants.DelayForUpdateWinAmountOnAutoSpin);
            }

            base.TryToContinueAutoSpin();
        }
    }
}
