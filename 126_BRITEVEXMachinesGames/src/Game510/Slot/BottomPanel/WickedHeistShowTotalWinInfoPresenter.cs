/*
 * Shows the total win in the bottom panel. During free spins the displayed value is the
 * accumulated win read from the spin response, not the value passed in. Every update is first
 * announced through a slot sync notification carrying the animator's last value and the new one,
 * and is then animated. On a spin request outside free spins the display is reset to zero. At the
 * first free-spin request, carrying a StartGameResponseEx, it shows the free-spins amount plus the
 * initial free-spin win.
 */
using System.Linq;
using Monosyne;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.EventBusExtensions.Params.SlotSyncEvents;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Games.Game510.Slot.BottomPanel
{
    public class WickedHeistShowTotalWinInfoPresenter : AliceReturnShowTotalWinInfoPresenter
    {
        private readonly bool _isNotResetOnRetriger;
        private readonly GameStateMachine<SpinResponseEx> _stateMachine;

        public WickedHeistShowTotalWinInfoPresenter(ITotalWinInfoBlock infoBlock, IReelStateProvider reelStateProvider, IFramePulse framePulse, BetManager betManager, GameStateMachine<SpinResponseEx> stateMachine, SlotStateProvider slotState, bool isAmountFs = false, bool isNotResetOnRetriger = false) : base(infoBlock, reelStateProvider, framePulse, betManager, stateMachine, slotState, isAmountFs, isNotResetOnRetriger)
        {
            _isNotResetOnRetriger = isNotResetOnRetriger;
            _stateMachine = stateMachine;
        }

        public override void SetTotalWin(double value)
	    {
		    var isFreeSpins = IsFreeSpins();
		    var accumulatedWin = GetAccumulatedWin();
		    // During free spins the argument is ignored for display and is used only by the
		    // retrigger check below.
		    var win = isFreeSpins ? accumulatedWin : value;
		    
		    // With the flag set, a free-spin call such as SetTotalWin(0) leaves the display
		    // unchanged; the test is on the passed value, not on the accumulated win.
		    if (_isNotResetOnRetriger && isFreeSpins && value < 0.01)
		    {
			    return;
		    }
		    
		    SlotSyncNotificationStatement.Execute(new TotalWinUpdatingInfo(ProgressAnimator.LastValue, win));

            ProgressAnimator.Animate(win, 500f);
	    }

	    protected override void OnSpinRequest()
	    {
		    if (!IsFreeSpins())
		    {
		        // The running animation is disposed before resetting, so the reset to 0 is not
		        // overtaken by a previous animation.
		        ProgressAnimator.Dispose();
		        SetTotalWin(0);
                return;
            }

            var startGameResponse = _stateMachine.MakeRequest.CurrentResponse as StartGameResponseEx;
            if (startGameResponse != null)
            {
                SetTotalWin(startGameResponse.FreeSpinsAmount + startGameResponse.InitialFsWinAmount);
                return;
            }

		    SetTotalWin(GetAccumulatedWin());
	    }

		/// <summary>
		/// Reads the "COINS" value of the "ACCUMULATED_WIN" feature state from the current spin
		/// response. If there is no response, no such state or no such value, it falls back to the
		/// free-spins amount plus the initial free-spin win of the MakeRequest state's current
		/// response.
		/// </summary>
		private double GetAccumulatedWin()
		{
			if (SpinResponse != null)
			{
				var accumulatedWin = SpinResponse.FeatureStates
				.FirstOrDefault(s => s.FeatureType == "ACCUMULATED_WIN");

			    if (accumulatedWin != null)
			    {
				    var coinsValue = accumulatedWin.Values
					    .FirstOrDefault(value => value.name == "COINS");

                    if(coinsValue != null)
                        return (double)coinsValue.value;
			    }

			}
		    
		    return _stateMachine.MakeRequest.CurrentResponse.FreeSpinsAmount + _stateMachine.MakeRequest.CurrentResponse.InitialFsWinAmount;
		}
	}

}
