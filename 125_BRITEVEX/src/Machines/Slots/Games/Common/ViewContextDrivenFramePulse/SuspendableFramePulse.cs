/*
 * Wraps a frame pulse so its ticks can be held back: each inner tick is passed on unless the
 * suspend condition is true. Then the unsubscribe condition is checked, and once it is true the
 * wrapper detaches from the inner pulse for good. TimeScale reads and writes the inner pulse's
 * value.
 */
using System;
using Monosyne;

namespace BRITEVEX.Machines.Slots.Games.Common.ViewContextDrivenFramePulse {
    public class SuspendableFramePulse : IFramePulse {
        private readonly IFramePulse _framePulse;
        private readonly Func<bool> _suspendCondition;
        private readonly Func<bool> _unsubscribeCondition;
        public event Action<float> FramePulsate = a => { };

        public SuspendableFramePulse(IFramePulse framePulse, Func<bool> suspendCondition, Func<bool> unsubscribeCondition) {
            _framePulse = framePulse;
            _suspendCondition = suspendCondition;
            _unsubscribeCondition = unsubscribeCondition;
            _framePulse.FramePulsate += OnPulsate;
        }

        public float TimeScale {
            get => _framePulse.TimeScale;
            set => _framePulse.TimeScale = value;
        }

        private void OnPulsate(float tick) {
            if (!_suspendCondition()) {
                FramePulsate(tick);
            }
            // Checked after forwarding, so the tick on which it turns true still goes out unless
            // suspended.
            if (_unsubscribeCondition()) {
                _framePulse.FramePulsate -= OnPulsate;
            }
        }
    }
}
