/*
 * Shows the total-win figure in the bottom panel, animating it and sending a sync notification
 * with the previous and new values on each change. During regular free spins (not gift ones) the
 * shown amount is the current response's free-spins amount plus its initial free-spins win, not
 * the value passed in. The display is zeroed on a spin request outside free spins and, when
 * configured, at free-spin start. Wins above 0.01 at the end of spins are pushed through
 * SetTotalWin.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using Monosyne;
    using global::ReelsEngine.BaseGame.StateMachine;
    using BRITEVEX.EventBusExtensions.Params.SlotSyncEvents;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

    public class AliceReturnShowTotalWinInfoPresenter : ShowTotalWinInfoPresenter
    {
        private readonly GameStateMachine<SpinResponseEx> _stateMachine;

        private readonly SlotStateProvider _slotState;

        private readonly IReelStateProvider _reelStateProvider;

        /// <summary>
        /// When true, the display is zeroed each time the reel state provider raises
        /// StartFreeSpins.
        /// </summary>
        private readonly bool _isAmountFs;

        /// <summary>
        /// When true, requests to zero the display are ignored while in regular free spins, so a
        /// retrigger keeps the running total.
        /// </summary>
        private readonly bool _isNotResetOnRetriger;

        public AliceReturnShowTotalWinInfoPresenter(
            ITotalWinInfoBlock infoBlock,
            IReelStateProvider reelStateProvider,
            IFramePulse framePulse,
            BetManager betManager,
            GameStateMachine<SpinResponseEx> stateMachine,
            SlotStateProvider slotState,
            bool isAmountFs = false,
            bool isNotResetOnRetriger = false)
            : base(infoBlock, reelStateProvider, framePulse, betManager)
        {
            this._stateMachine = stateMachine;
            this._slotState = slotState;

            this._reelStateProvider = reelStateProvider;
            this._reelStateProvider.StartFreeSpins += this.ReelStateProviderOnStartSpins;

            this._isAmountFs = isAmountFs;
            this._isNotResetOnRetriger = isNotResetOnRetriger;
        }

        public override void SetTotalWin(double value)
        {
            // Values below 0.01 count as zero; e.g. 0.004 during free spins with this flag set
            // leaves the display and the last sent value unchanged.
            if (this._isNotResetOnRetriger && this.IsFreeSpins() && value < 0.01)
            {
                return;
            }

            if (value < 0.01)
            {
                this.SlotSyncNotificationStatement.Execute(new TotalWinUpdatingInfo(this.ProgressAnimator.LastValue, value));
                // Zero is set with a duration of 0, while other amounts animate over 500.
                this.ProgressAnimator.Animate(0, 0);
                return;
            }

            // In free spins the argument only has to pass the zero check above; e.g. value 3 with
            // FreeSpinsAmount 20 and InitialFsWinAmount 5 shows 25.
            var amount = this.IsFreeSpins() ? this._stateMachine.MakeRequest.CurrentResponse.FreeSpinsAmount + this._stateMachine.MakeRequest.CurrentResponse.InitialFsWinAmount : value;

            this.SlotSyncNotificationStatement.Execute(new TotalWinUpdatingInfo(this.ProgressAnimator.LastValue, amount));
            this.ProgressAnimator.Animate(amount, 500);
        }

        protected override void OnSpinRequest()
        {
            if (!this.IsFreeSpins())
            {
                // Outside free spins the running animation is disposed before the display is
                // zeroed.
                this.ProgressAnimator.Dispose();
                this.SetTotalWin(0);
                return;
            }

            // In free spins the display is refreshed only when the current response is a
            // start-game response; other responses leave it as it was.
            if (this._stateMachine.MakeRequest.CurrentResponse is StartGameResponseEx response)
            {
                this.SetTotalWin(response.FreeSpinsAmount + response.InitialFsWinAmount);
            }
        }

        protected bool IsFreeSpins()
        {
            return this._slotState.IsFreespins && !this._slotState.IsGiftFreeSpins;
        }

        protected override void OnEndSpins()
        {
            // Wins of 0.01 or less leave the display alone, and a null response is skipped.
            if (this.SpinResponse != null && this.SpinResponse.WinAmount > 0.01)
            {
                this.SetTotalWin(this.SpinResponse.WinAmount);
            }
        }

        private void ReelStateProviderOnStartSpins()
        {
            if (!this._isAmountFs)
            {
                return;
            }

            this.SetTotalWin(0);
        }

        protected override void OnDispose()
        {
            // Removes the handler added in the constructor before the base cleanup runs.
            this._reelStateProvider.StartFreeSpins -= this.ReelStateProviderOnStartSpins;
            base.OnDispose();
        }
    }
}
