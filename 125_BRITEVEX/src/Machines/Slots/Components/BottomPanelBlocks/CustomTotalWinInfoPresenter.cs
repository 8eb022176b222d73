/*
 * Keeps the bottom-panel total win in step with free spins. When a spin is requested, the shown
 * value is reset to 0 outside free spins. During free spins it is set to the current response's
 * FreeSpinsAmount instead. When spins end, a win above 0.01 is shown, unless the response has an
 * FsCollecting feature trigger.
 */
using System;
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    internal class CustomTotalWinInfoPresenter : ShowTotalWinInfoPresenter
    {
        private readonly GameStateMachine<SpinResponseEx> _stateMachine;
        private readonly SlotStateProvider _slotState;
        public CustomTotalWinInfoPresenter(ITotalWinInfoBlock infoBlock, IReelStateProvider reelStateProvider, Monosyne.IFramePulse framePulse, BetManager betManager, GameStateMachine<SpinResponseEx> stateMachine, SlotStateProvider slotState) : base(infoBlock, reelStateProvider, framePulse, betManager)
        {
            _stateMachine = stateMachine;
            _slotState = slotState;
        }

        /// <summary>
        /// During free spins the display carries the running free-spin amount instead of clearing.
        /// </summary>
        protected override void OnSpinRequest()
        {
            if (!IsFreeSpins())
            {
                SetTotalWin(0);
            }
            else
            {
                // Takes the response from the state machine's MakeRequest state, not from the last
                // response this presenter stored.
                var response = _stateMachine.MakeRequest.CurrentResponse;
                SetTotalWin(response.FreeSpinsAmount);
            }
        }

        private bool IsFreeSpins()
        {
            // Gift free spins count as normal spins here, so their total is reset to 0.
            return _slotState.IsFreespins && !_slotState.IsGiftFreeSpins;
        }

        protected override void OnEndSpins()
        {
            // For example, a WinAmount of 0.005 leaves the display unchanged, while 1.5 updates
            // it.
            if (SpinResponse != null
                && SpinResponse.WinAmount > 0.01
                && !HasChangeIconFeature(SpinResponse))
            {
                SetTotalWin(IsFreeSpins() ? SpinResponse.FreeSpinsAmount : SpinResponse.WinAmount);
            }
        }

        private static bool HasChangeIconFeature(SpinResponseEx response)
        {
            // FeaturesTrigger must not be null, since Array.Exists throws on a null array.
            return Array.Exists(response.FeaturesTrigger, f => f.WinType == FeaturesType.FsCollecting);
        }
    }
}
