// using BRITEVEX.EventStreaming.Infra.Model; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;
using System;

namespace BRITEVEX.Machines.Slots.Components.ProgressPanel
{
    public class SkipButtonPresenter
    {
        protected readonly ISpinButton _spinButton;
        protected readonly ISkipButton _skipButton;
        private readonly MachinesEventAggregator _aggregator;

        /// <summary>
        /// Starts with an empty handler, so Invoke in OnSkipButton has a delegate to call even with
        /// no subscribers.
        /// </summary>
        public event Action SkipTriggered = () => { };

        public SkipButtonPresenter(ISpinButton spinButton, ISkipButton skipButton, MachinesEventAggregator aggregator)
        {
            _spinButton = spinButton;
            _skipButton = skipButton;
            _aggregator = aggregator;
            // Stays subscribed for the presenter's lifetime; Dispose removes it.
            _skipButton.Skip += OnSkipButton;
        }

        private void OnSkipButton()
        {
            _skipButton.Disable();
            SkipTriggered.Invoke();
        }

        /// <summary>
        /// Raises DisableCheatArea while the skip button is enabled; Disable and DisableSkip raise
        /// EnableChaetArea to reverse it.
        /// </summary>
        public virtual void Enable()
        {
            _skipButton.Enable();
            _aggregator.DisableCheatArea.Raise();
        }

        /// <summary>
        /// Enables the spin button and raises EnableChaetArea without touching the skip button,
        /// which DisableSkip turns off.
        /// </summary>
        public virtual void Disable()
        {
            _spinButton.Enable();
            _aggregator.EnableChaetArea.Raise();
        }

        public virtual void DisableSkip()
        {
            _skipButton.Disable();
            _aggregator.EnableChaetArea.Raise();
        }

        /// <summary>
        /// Unlike the other methods, raises no aggregator event.
        /// </summary>
        public void DisableAll()
        {
            _skipButton.Disable();
            _spinButton.Disable();
        }

        public void Dispose()
        {
            _skipButton.Skip -= OnSkipButton;
        }
    }
}
