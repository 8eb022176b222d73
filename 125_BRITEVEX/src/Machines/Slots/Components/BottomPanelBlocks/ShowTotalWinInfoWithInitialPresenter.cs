/*
 * Total-win presenter that carries the total across free spins and respins instead of resetting it
 * on each spin. It clears the total only in the Regular slot state. At free-spin start, respin
 * start and non-regular spin ends it shows amounts that include the round's initial win. Until a
 * spin response has arrived, the start-game response supplies the initial amounts. An optional
 * condition can veto any spin-end update, and the extra StartFreeSpins and StartReSpins handlers
 * are removed in OnDispose.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using System;

    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.Slots.Components.Infra;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
    using BRITEVEX.Machines.Utils;

    using Monosyne;

    public class ShowTotalWinInfoWithInitialPresenter : ShowTotalWinInfoPresenter
    {
        private readonly SlotStateProvider _slotStateProvider;

        private readonly StartGameResponseEx _startGameResponse;

        private readonly Func<bool> _conditionForUpdate;

        /// <summary>
        /// Only the value "freeSpin" is checked; it makes a respin start behave like a free-spin
        /// start.
        /// </summary>
        private readonly string _totalWinRespinAs;

        public ShowTotalWinInfoWithInitialPresenter(ITotalWinInfoBlock infoBlock,
            IReelStateProvider reelStateProvider,
            IFramePulse framePulse,
            BetManager betManager,
            SlotStateProvider slotStateProvider,
            StartGameResponseEx startGameResponse,
            Func<bool> condition = null,
            string totalWinRespinAs = null)
            : base(infoBlock, reelStateProvider, framePulse, betManager)
        {
            this._slotStateProvider = slotStateProvider;
            this._startGameResponse = startGameResponse;
            this._conditionForUpdate = condition;
            this._totalWinRespinAs = totalWinRespinAs;
            this.ReelStateProvider.StartFreeSpins += this.OnStartFreespins;
            this.ReelStateProvider.StartReSpins += this.OnStartReSpins;
        }

        private void OnStartReSpins()
        {
            if (this._totalWinRespinAs == "freeSpin")
            {
                this.OnStartFreespins();
                return;
            }

            // Before any spin response has arrived, the start-game response supplies the initial
            // respin win.
            if (this.SpinResponse == null)
            {
                this.SetTotalWin(this._startGameResponse.InitialReSpinWinAmount);
            }
            else
                this.SetTotalWin(this.SpinResponse.InitialReSpinWinAmount);
        }

        protected override void OnSpinRequest()
        {
            if (this._slotStateProvider.State == SlotState.Regular)
                this.SetTotalWin(0);
        }

        /// <summary>
        /// Left empty so the end of free spins does not replace the total accumulated during them.
        /// </summary>
        protected override void OnEndFreespins()
        {
        }

        protected override void OnDispose()
        {
            this.ReelStateProvider.StartFreeSpins -= this.OnStartFreespins;
            this.ReelStateProvider.StartReSpins -= this.OnStartReSpins;
        }

        protected void OnStartFreespins()
        {
            if (this.SpinResponse == null)
            {
                this.UpdateFsWinAmount(this._startGameResponse);
                return;
            }

            this.UpdateFsWinAmount(this.SpinResponse);
        }

        protected override void OnEndSpins()
        {
            // A condition returning false skips the update for this spin; with no condition, every
            // spin end updates.
            if (this._conditionForUpdate != null && !this._conditionForUpdate.Invoke()) return;

            // Regular uses the base regular-spin amount, RegularRespin uses the respin calculator,
            // and every other state uses the free-spin calculator; the last two include the
            // initial amount.
            if (this._slotStateProvider.State == SlotState.Regular)
                base.OnEndSpins();
            else if (this._slotStateProvider.State == SlotState.RegularRespin)
                this.UpdateReSpinWinAmount(this.SpinResponse);
            else
                this.UpdateFsWinAmount(this.SpinResponse);
        }

        private void UpdateFsWinAmount(SpinResponseEx response)
        {
            var amount = FreeSpinWinAmountCalculator.CalculateWithInitialAmount(response);
            this.SetTotalWin(amount);
        }

        private void UpdateReSpinWinAmount(SpinResponseEx response)
        {
            var amount = ReSpinWinAmountCalculator.CalculateWithInitialAmount(response);
            this.SetTotalWin(amount);
        }
    }
}
