/*
 * Variant of the max-bet presenter that remembers the latest spin response. At the end of a spin
 * it enables the button only when that spin brought no win lines and no free spins. Responses
 * arrive either from the reel provider's SpinResponse event or from SetSpinResponse, and both
 * write the same field.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using BRITEVEX.Contracts.Property;
    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;


    public class MaxBetSkipPresenter : MaxBetPresenter
    {
        private SpinResponseEx _currentResponse;

        protected IReelStateProvider _reelStateProvider;

        public MaxBetSkipPresenter(BottomPanelItemFactory factory,
            IMaxBetButton maxBet,
            MaxBetTooltipBlock tooltip,
            IReelStateProvider reelStateProvider,
            BetManager betManager,
            IPropertyProvider propertyProvider,
            BottomPanelSounds bottomPanelSounds,
            MachinesEventAggregator eventAggregator)
            : base(factory, maxBet, tooltip, reelStateProvider, betManager, propertyProvider, bottomPanelSounds, eventAggregator)
        {
            this._reelStateProvider = reelStateProvider;
            this._reelStateProvider.SpinResponse += this.OnSpinResponse;
        }

        public override void Dispose()
        {
            this._reelStateProvider.SpinResponse -= this.OnSpinResponse;
            base.Dispose();
        }

        protected void OnSpinResponse(SpinResponseEx spinResponseEx)
        {
            this._currentResponse = spinResponseEx;
        }

        public void SetSpinResponse(SpinResponseEx spinResponseEx)
        {
            this.OnSpinResponse(spinResponseEx);
        }

        /// <summary>
        /// Replaces the base handler, which always enables. With no response yet, with any win
        /// line, or with any free spin, the Item stays disabled as the spin start left it. Example:
        /// a response with 2 win lines returns early, and one with 0 win lines and 0 free spins
        /// enables the Item.
        /// </summary>
        internal protected override void OnEndSpins()
        {
            if (this._currentResponse == null) return;

            if (this._currentResponse.WinLines.Count > 0)
            {
                return;
            }

            if (this._currentResponse.FreeSpins.Count > 0)
                return;

            this.Item.Enable();
        }
    }
}
