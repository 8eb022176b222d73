/*
 * Drives one bottom panel item that acts as either the spin button or the stop button. Reel state
 * events pick the current button through _isSpinButton and enable or disable the item.
 * EnableButton and DisableButton, which are given to the factory when the item is created, act on
 * whichever button is current. A press on either button raises the matching aggregator event and
 * plays its click sound.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public class SpinStopPresenter : IBottomPanelButtonsPresenter
    {
        protected readonly MachinesEventAggregator EventAggregator;
        private readonly ISpinButton _spinButton;
        private readonly IStopButton _stopButton;
        private readonly IReelStateProvider _reelStateProvider;
        private readonly BottomPanelSounds _bottomPanelSounds;

        /// <summary>
        /// Must be set before Item.Enable or Item.Disable is called, so the button callbacks act on
        /// the right button. Enable and Disable set it first for that reason.
        /// </summary>
        protected bool _isSpinButton = true;

        public SpinStopPresenter(
            BottomPanelItemFactory factory,
            ISpinButton spinButton,
            IStopButton stopButton,
            IReelStateProvider reelStateProvider,
            BottomPanelSounds bottomPanelSounds,
            MachinesEventAggregator eventAggregator)
        {
            Item = factory.Create(EnableButton, DisableButton);

            _spinButton = spinButton;
            _stopButton = stopButton;
            _reelStateProvider = reelStateProvider;
            _bottomPanelSounds = bottomPanelSounds;
            EventAggregator = eventAggregator;

            // Example sequence: StartSpins disables the spin button. SpinResponse makes the stop
            // button current and enables it. ImmediatelyStop disables the stop button. EndSpins or
            // StartIdle switches back to an enabled spin button.
            _spinButton.Spin += OnSpin;
            _stopButton.Stop += OnStop;

            _reelStateProvider.StartSpins += OnSpinRequest;
            _reelStateProvider.SpinResponse += OnSpinResponse;
            _reelStateProvider.EndSpins += OnEndSpins;
            _reelStateProvider.ImmediatelyStop += OnImmediatelyStop;
            
            _reelStateProvider.StartIdle += OnStartIdle;

            // The spin button is enabled directly here, which matches the initial value of
            // _isSpinButton.
            _spinButton.Enable();

        }

        /// <summary>
        /// Only detaches handlers. The item and the buttons are not disposed here.
        /// </summary>
        public virtual void Dispose()
        {
            _spinButton.Spin -= OnSpin;
            _stopButton.Stop -= OnStop;

            _reelStateProvider.StartSpins -= OnSpinRequest;
            _reelStateProvider.SpinResponse -= OnSpinResponse;
            _reelStateProvider.EndSpins -= OnEndSpins;
            _reelStateProvider.ImmediatelyStop -= OnImmediatelyStop;
            _reelStateProvider.StartIdle -= OnStartIdle;
        }

        protected virtual void OnStartIdle()
        {
            Enable(true);
        }

        private void OnImmediatelyStop()
        {
            // Keeps the stop button current but disabled, so the player cannot press stop twice.
            Disable(false);
        }

        protected virtual void OnEndSpins()
        {
            Enable(true);
        }

        protected virtual void OnSpinResponse(Networking.Model.SpinResponseEx spinResponseEx)
        {
            // The stop button becomes usable only once the spin response has arrived.
            Enable(false);
        }

        private void OnSpinRequest()
        {
            Disable(true);
        }

        protected virtual void OnSpin()
        {
            EventAggregator.Spin.Raise();
            _bottomPanelSounds.OnSpinClick();
        }

        protected virtual void OnStop()
        {
            EventAggregator.Stop.Raise();
            _bottomPanelSounds.OnStopClick();
        }

        protected virtual void Enable(bool spinButton)
        {
            _isSpinButton = spinButton;
            Item.Enable();
        }

        protected virtual void Disable(bool spinButton)
        {
            _isSpinButton = spinButton;
            Item.Disable();
        }

        protected virtual void EnableButton()
        {
            // The choice rests on the latest Enable or Disable call, not on the reel state itself.
            if (_isSpinButton)
                _spinButton.Enable();
            else
                _stopButton.Enable();
        }

        private void DisableButton()
        {
            if (_isSpinButton)
                _spinButton.Disable();
            else
                _stopButton.Disable();
        }

        public BottomPanelItem Item { get; private set; }
    }
}
