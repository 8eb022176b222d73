/*
 * A spin/stop presenter that, when spins end, raises the events that disable the cheat area and
 * the bottom panel, then runs the base end-of-spins handling.
 */
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    internal class DisabledPanelSpinStopPresenter : SpinStopPresenter
    {
        public DisabledPanelSpinStopPresenter(
            BottomPanelItemFactory factory, 
            ISpinButton spinButton, 
            IStopButton stopButton, 
            IReelStateProvider reelStateProvider,
            BottomPanelSounds bottomPanelSounds,
            MachinesEventAggregator eventAggregator)
            
            : base(factory, spinButton, stopButton, reelStateProvider, bottomPanelSounds, eventAggregator)
        {
        }


        protected override void OnEndSpins()
        {
            // The disable events are raised before the base handling runs.
            DisableBottomPanel();
            base.OnEndSpins();
        }

        private void DisableBottomPanel()
        {
            EventAggregator.DisableCheatArea.Raise();
            EventAggregator.DisableBottomPanel.Raise();
        }
    }
}
