// Stand-in for the Monosyne engine's value animator: on the frame pulse it moves a value from one number to another
// over the duration (milliseconds) along the interpolation (and the easing of time, when given), reporting each value
// and the last one exactly. Dispose stops what runs; a new Interpolation replaces it.
using System;
using System.Threading.Tasks;

namespace Monosyne.Ext.Utils
{
    public class Animator : IAnimator
    {
        private readonly IFramePulse _framePulse;
        private Action<float> _step;

        public Animator(IFramePulse framePulse)
        {
            _framePulse = framePulse;
        }

        public bool IsRunning => _step != null;

        public void Interpolation(float durationMs, double from, double to, Action<double> valueChanged,
            Func<double, double, float, double> interpolation)
        {
            Dispose();
            if (_framePulse == null || durationMs <= 0)
            {
                valueChanged(to);
                return;
            }
            var elapsed = 0f;
            Action<float> step = null;
            step = frameTimeMs =>
            {
                elapsed += frameTimeMs;
                if (elapsed >= durationMs)
                {
                    Stop(step);
                    valueChanged(to);
                    return;
                }
                valueChanged(interpolation(from, to, elapsed / durationMs));
            };
            _step = step;
            _framePulse.FramePulsate += step;
        }

        /// <summary>As Interpolation, the time's part (0 to 1) first passed through the time function (an easing).</summary>
        public void Interpolation(float durationMs, double from, double to, Action<double> valueChanged,
            Func<double, double, float, double> interpolation, Func<float, float> timeFunction)
        {
            Interpolation(durationMs, from, to, valueChanged,
                timeFunction == null ? interpolation : (a, b, part) => interpolation(a, b, timeFunction(part)));
        }

        /// <summary>A value moved linearly from one number to the other.</summary>
        public void LinearInterpolation(float durationMs, float from, float to, Action<float> valueChanged) =>
            LinearInterpolationWithDone(durationMs, from, to, valueChanged, null, null);

        /// <summary>As LinearInterpolation, the time's part (0 to 1) first passed through the time function (an easing).</summary>
        public void LinearInterpolation(float durationMs, float from, float to, Action<float> valueChanged, Func<float, float> timeFunction) =>
            LinearInterpolationWithDone(durationMs, from, to, valueChanged, timeFunction, null);

        /// <summary>As LinearInterpolation (the time's part through the easing, when given), then done once the last value is reported.</summary>
        public void LinearInterpolationWithDone(float durationMs, float from, float to, Action<float> valueChanged, Func<float, float> timeFunction,
            Action done = null)
        {
            Dispose();
            if (_framePulse == null || durationMs <= 0)
            {
                valueChanged(to);
                done?.Invoke();
                return;
            }
            var elapsed = 0f;
            Action<float> step = null;
            step = frameTimeMs =>
            {
                elapsed += frameTimeMs;
                if (elapsed >= durationMs)
                {
                    Stop(step);
                    valueChanged(to);
                    done?.Invoke();
                    return;
                }
                var part = elapsed / durationMs;
                valueChanged(from + (to - from) * (timeFunction == null ? part : timeFunction(part)));
            };
            _step = step;
            _framePulse.FramePulsate += step;
        }

        /// <summary>A whole number moved linearly from one value to the other; the task ends with the last value.</summary>
        public Task LinearInterpolationAsync(float durationMs, long from, long to, Action<long> valueChanged)
        {
            var done = new TaskCompletionSource<bool>();
            Interpolation(durationMs, from, to, value =>
            {
                valueChanged((long)Math.Round(value));
                if (value == to)
                    done.TrySetResult(true);
            }, (a, b, part) => a + (b - a) * part);
            return done.Task;
        }

        private void Stop(Action<float> step)
        {
            _framePulse.FramePulsate -= step;
            if (_step == step)
                _step = null;
        }

        public void Dispose()
        {
            if (_step != null)
                Stop(_step);
        }
    }
}
