/*
 * Changes only how the accumulated total-win presenter ends free spins. It sets the total win from
 * the free-spins calculator's CalculateWithInitialAmount for the stored spin response.
 * FarmInvadersDelayedWinFaceliftBottomPanelPresenterFactory supplies that calculator and the
 * end-spins condition.
 */
using System;
using BRITEVEX.Machines;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.ManualBalance;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using BRITEVEX.Machines.Utils;
using Monosyne;

namespace BRITEVEX.MAAS.Machines.Components.FarmInvaders
{
    public class FarmInvadersTotalWinInfoPresenter : ManualBalanceAccumulativeTotalWinInfoPresenter
    {
        public FarmInvadersTotalWinInfoPresenter( ITotalWinInfoBlock infoBlock, IReelStateProvider reelStateProvider,
                                                  IFramePulse framePulse, BetManager betManager, SlotStateProvider slotStateProvider, 
                                                  Func<SpinResponseEx, bool> endSpinsConditionSource = null, StartGameResponseEx startGameResponseEx = null )
            :base( infoBlock, reelStateProvider, framePulse, betManager, slotStateProvider, endSpinsConditionSource, startGameResponseEx )
        {
        }

        protected override void OnEndFreespins()
        {
            // With no spin response yet, ending free spins leaves the total win untouched. The
            // base OnEndFreespins is not called in either case.
            if ( SpinResponse != null )
            {
                SetTotalWin( FreeSpinWinAmountCalculator.CalculateWithInitialAmount( SpinResponse ) );
            }
        }
    }
}
