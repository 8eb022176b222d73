/*
 * Runs one bottom-panel slot that is either the spin button or the skip button, with _isSpinButton
 * choosing which of the two the Item's enable and disable callbacks act on. A spin start disables
 * the spin button. At spin end, a win turns on the skip button, a plain spin turns the spin button
 * back on, and free spins leave the control off until idle. Clicks play sounds and raise Spin or
 * Stop on the event aggregator. The max-bet tooltip is shown at most once, when the skip button is
 * enabled outside autospin and outside a free-spin start.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    using System;

    using BRITEVEX.Machines.Networking.Model;
    using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
    using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

    public class SpinSkipPresenter : IBottomPanelButtonsPresenter
    {
        private readonly ISpinButton _spinButton;

        private readonly ISkipButton _skipButton;

        private readonly IReelStateProvider _reelStateProvider;

        private readonly BottomPanelSounds _bottomPanelSounds;

        /// <summary>
        /// Latest spin response, from the reel provider or from SetResponse; null until the first
        /// one arrives.
        /// </summary>
        protected SpinResponseEx _currentResponse;

        private readonly MaxBetTooltipBlock _tooltip;

        private readonly MachinesEventAggregator _eventAggregator;

        /// <summary>
        /// Set when the tooltip is first shown and never cleared in this class, so later wins show
        /// no tooltip.
        /// </summary>
        protected bool _isTooltipShowed;

        /// <summary>
        /// True between StartAutospins and StopAutospins; while true, no tooltip is shown.
        /// </summary>
        private bool _isAutospin;

        /// <summary>
        /// Starts with an empty handler, so OnSkip can raise the event without a null check.
        /// </summary>
        public event Action SkipTriggered = () => { };

        public BottomPanelItem Item { get; private set; }

        public SpinSkipPresenter(BottomPanelItemFactory factory,
            ISpinButton spinButton,
            ISkipButton skipButton,
            IReelStateProvider reelStateProvider,
            BottomPanelSounds bottomPanelSounds,
            MaxBetTooltipBlock tooltip,
            MachinesEventAggregator eventAggregator)
        {
            // The Item receives EnableButton and DisableButton, which act on whichever button
            // _isSpinButton selects.
            this.Item = factory.Create(this.EnableButton, this.DisableButton);
            this._spinButton = spinButton;
            this._skipButton = skipButton;
            this._reelStateProvider = reelStateProvider;
            this._bottomPanelSounds = bottomPanelSounds;
            this._tooltip = tooltip;
            this._eventAggregator = eventAggregator;
            this._spinButton.Spin += this.OnSpin;
            this._skipButton.Skip += this.OnSkip;
            this._reelStateProvider.StartSpins += this.OnSpinRequest;
            this._reelStateProvider.SpinResponse += this.OnSpinResponse;
            this._reelStateProvider.EndSpins += this.OnEndSpins;
            this._reelStateProvider.StartIdle += this.OnStartIdle;
            this._reelStateProvider.StartAutospins += this.OnStartAutospins;
            this._reelStateProvider.StopAutospins += this.OnStopAutospins;
            // Enabled directly rather than through the Item. _isSpinButton is already true here,
            // because field initializers run before the constructor body.
            this._spinButton.Enable();
        }

        private bool _isSpinButton = true;

        private void OnSpinRequest()
        {
            this.Disable(true);
        }

        private void OnSpinResponse(SpinResponseEx spinResponseEx)
        {
            this._currentResponse = spinResponseEx;
        }

        public void SetResponse(SpinResponseEx spinResponseEx)
        {
            this.OnSpinResponse(spinResponseEx);
        }

        /// <summary>
        /// Example: a response with win lines enables the skip button. With no win lines but some
        /// free spins, the control stays disabled from the spin start. With neither, the spin
        /// button is enabled.
        /// </summary>
        public void OnEndSpins()
        {
            if (this._currentResponse == null)
                return;

            if (this._currentResponse.WinLines.Count > 0)
            {
                this.Enable(false);
                return;
            }

            if (this._currentResponse.FreeSpins.Count > 0)
                return;

            this.Enable(true);
        }

        private void OnStartIdle()
        {
            this.Enable(true);
        }

        private void OnStartAutospins()
        {
            this._isAutospin = true;
        }

        private void OnStopAutospins()
        {
            this._isAutospin = false;
        }

        public void Dispose()
        {
            this._spinButton.Spin -= this.OnSpin;
            this._skipButton.Skip -= this.OnSkip;
            this._reelStateProvider.StartSpins -= this.OnSpinRequest;
            this._reelStateProvider.SpinResponse -= this.OnSpinResponse;
            this._reelStateProvider.EndSpins -= this.OnEndSpins;
            this._reelStateProvider.StartIdle -= this.OnStartIdle;
            this._reelStateProvider.StartAutospins -= this.OnStartAutospins;
            this._reelStateProvider.StopAutospins -= this.OnStopAutospins;
            this._tooltip.Dispose();
        }

        private void OnSpin()
        {
            this._bottomPanelSounds.OnSpinClick();
            this._eventAggregator.Spin.Raise();
        }

        /// <summary>
        /// Order: the control is disabled, the stop sound plays, Stop is raised through the
        /// overridable FsmDoStopRaise, and then SkipTriggered listeners run.
        /// </summary>
        private void OnSkip()
        {
            this.SwitchOffButtonOnSkip();
            this._bottomPanelSounds.OnStopClick();
            this.FsmDoStopRaise();
            this.SkipTriggered();
        }

        protected virtual void FsmDoStopRaise()
        {
            this._eventAggregator.Stop.Raise();
        }

        protected virtual void SwitchOffButtonOnSkip()
        {
            this.Disable(true);
        }

        /// <summary>
        /// The flag is set before Item.Enable so the Item's callbacks reach the intended button.
        /// </summary>
        protected void Enable(bool spinButton)
        {
            this._isSpinButton = spinButton;
            this.Item.Enable();

            // The tooltip appears only in skip mode, with a response present, outside a free-spin
            // start and outside autospin.
            if (!this._isSpinButton && this._currentResponse != null && !this._currentResponse.FreeSpins.IsBegin && !this._isAutospin)
            {
                this.ShowTooltip();
            }
        }

        protected void Disable(bool spinButton)
        {
            this._isSpinButton = spinButton;
            this.Item.Disable();
        }

        private void EnableButton()
        {
            if (this._isSpinButton)
            {
                this._spinButton.Enable();
            }
            else
            {
                this._skipButton.Enable();
            }
        }

        private void DisableButton()
        {
            if (this._isSpinButton)
            {
                this._spinButton.Disable();
            }
            else
            {
                this._skipButton.Disable();
            }
        }

        /// <summary>
        /// Returns false if the tooltip was already shown once, and true when it is shown now.
        /// </summary>
        protected virtual bool ShowTooltip()
        {
            if (this._isTooltipShowed)
            {
                return false;
            }

            this._isTooltipShowed = true;

            this._tooltip.Show();

            return true;
        }
    }
}
