// Stand-in for the Monosyne engine's value counter: on the frame pulse it moves a value from where it is to the
// target over the duration, reporting each value, then calls onEnd. Without isAlwaysAnim a target equal to the
// current value is reported at once.
using System;

namespace Monosyne.Ext.Utils
{
    public class ProgressAnimator : IDisposable
    {
        private readonly IFramePulse _framePulse;
        private readonly Action<double> _valueChanged;
        private readonly Func<float, float> _easing;
        private readonly Action _onEnd;
        private readonly bool _isAlwaysAnim;
        private readonly Action _onStarted;
        private double _from;
        private double _to;
        private float _duration;
        private float _elapsed;
        private bool _subscribed;

        public ProgressAnimator(IFramePulse framePulse, double value, Action<double> valueChanged, Func<float, float> easing, Action onEnd = null, bool isAlwaysAnim = false)
        {
            _framePulse = framePulse;
            Value = value;
            _to = value;
            _valueChanged = valueChanged;
            _easing = easing;
            _onEnd = onEnd;
            _isAlwaysAnim = isAlwaysAnim;
        }

        /// <summary>A counter with no easing, calling onEnd when an animation ends (onCancel is the caller's, for a
        /// stopped one; the callers hand the end last: a text counter's and a pachinko counter's finish).</summary>
        public ProgressAnimator(IFramePulse framePulse, double value, Action<double> valueChanged, Action onCancel, Action onEnd, bool isAlwaysAnim)
            : this(framePulse, value, valueChanged, null, onEnd, isAlwaysAnim)
        {
        }

        /// <summary>A counter with no easing, calling onStarted when an animation starts and onEnd when it ends (125/Adventures'
        /// step progress plates).</summary>
        public ProgressAnimator(IFramePulse framePulse, double value, Action<double> valueChanged, Action onStarted, Action onEnd)
            : this(framePulse, value, valueChanged, (Func<float, float>)null, onEnd)
        {
            _onStarted = onStarted;
        }

        /// <summary>A counter with no easing and nothing to call at the end.</summary>
        public ProgressAnimator(IFramePulse framePulse, double value, Action<double> valueChanged)
            : this(framePulse, value, valueChanged, (Func<float, float>)null, null)
        {
        }

        public double Value { get; private set; }

        /// <summary>The value the last animation counts to (where the counter ends).</summary>
        public double LastValue => _to;

        /// <summary>Counts from the given value to the target over the duration.</summary>
        public void Animate(double from, double to, float durationInMilliseconds)
        {
            Value = from;
            Animate(to, durationInMilliseconds);
        }

        public void Animate(double to, float durationInMilliseconds)
        {
            _from = Value;
            _to = to;
            _duration = durationInMilliseconds;
            _elapsed = 0;
            _onStarted?.Invoke();
            if ((!_isAlwaysAnim && to.Equals(Value)) || durationInMilliseconds <= 0 || _framePulse == null)
            {
                Finish();
                return;
            }
            if (!_subscribed)
            {
                _framePulse.FramePulsate += OnFrame;
                _subscribed = true;
            }
        }

        public void Dispose() => Unsubscribe();

        private void OnFrame(float frameTimeMs)
        {
            _elapsed += frameTimeMs;
            var t = Math.Min(1f, _elapsed / _duration);
            if (t >= 1f)
            {
                Finish();
                return;
            }
            Value = _from + (_to - _from) * (_easing != null ? _easing(t) : t);
            _valueChanged?.Invoke(Value);
        }

        private void Finish()
        {
            Unsubscribe();
            Value = _to;
            _valueChanged?.Invoke(Value);
            _onEnd?.Invoke();
        }

        private void Unsubscribe()
        {
            if (_subscribed)
                _framePulse.FramePulsate -= OnFrame;
            _subscribed = false;
        }
    }
}
