/*
 * Total-win presenter that passes two fixed false flags to its base and overrides the end-of-spins
 * hook. After the round that finished free spins, OnEndSpins does nothing. In every other round
 * the base end-of-spins handling runs unchanged.
 */
using Monosyne;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Games.Game488.Slot.BottomPanel
{
    public class ChasingFirefliesTotalWinInfoPresenter : AliceReturnShowTotalWinInfoPresenter
    {
        public ChasingFirefliesTotalWinInfoPresenter( ITotalWinInfoBlock infoBlock, IReelStateProvider reelStateProvider, IFramePulse framePulse, BetManager betManager, GameStateMachine< SpinResponseEx > stateMachine, SlotStateProvider slotState ) 
            : base( infoBlock, reelStateProvider, framePulse, betManager, stateMachine, slotState, false, false )
        {
        }

        protected override void OnEndSpins()
        {
            if ( !SpinResponse.Spin.WasFreeSpinsLastRound )
                base.OnEndSpins();
        }
    }
}
