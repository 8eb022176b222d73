/*
 * A spin/stop presenter that keeps the latest spin response and, when spins end, runs the base
 * handling only if the supplied condition returns false for that response. The response is
 * captured in the overridden response handler before the base class processes it.
 */
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels.BottomPanelItems;

#nullable disable
namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    internal class ConditionalSpinStopPresenter : SpinStopPresenter
    {
        private readonly Func<SpinResponseEx, bool> _endSpinsConditionSource;
        /// <summary>
        /// Null until the first response arrives; the condition then receives null.
        /// </summary>
        private SpinResponseEx _spinResponseEx;

        public ConditionalSpinStopPresenter(
            BottomPanelItemFactory factory,
            ISpinButton spinButton,
            IStopButton stopButton,
            IReelStateProvider reelStateProvider,
            BottomPanelSounds bottomPanelSounds,
            MachinesEventAggregator eventAggregator,
            Func<SpinResponseEx, bool> endSpinsConditionSource)
            : base(factory, spinButton, stopButton, reelStateProvider, bottomPanelSounds, eventAggregator)
        {
            _endSpinsConditionSource = endSpinsConditionSource;
        }

        protected override void OnSpinResponse(SpinResponseEx spinResponseEx)
        {
            // Stored before the base call, so the condition later sees the same response the base
            // handled.
            _spinResponseEx = spinResponseEx;
            base.OnSpinResponse(spinResponseEx);
        }

        protected override void OnEndSpins()
        {
            // A true condition suppresses the base end-of-spins handling for this spin.
            if (!_endSpinsConditionSource(_spinResponseEx))
            {
                base.OnEndSpins();
            }
        }
    }
}
