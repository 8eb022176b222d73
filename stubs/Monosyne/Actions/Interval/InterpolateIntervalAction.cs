// Stand-in for the Monosyne engine's interpolating action: over its duration it raises ValueChange with the value
// its interpolation function gives between StartValue and EndValue (at the part of the duration the time function
// gives, the elapsed part itself unless one is set); End raises EndValue.
using System;

namespace Monosyne.Actions.Interval
{
    public class InterpolateIntervalAction<T> : AbstractIntervalAction
    {
        private Func<T, T, float, T> _interpolate;
        private Func<float, float> _timeFunction;

        public T StartValue { get; set; }

        public T EndValue { get; set; }

        public event Action<T> ValueChange;

        /// <summary>The interpolation function (from the start to the end value at a part of the way).</summary>
        public Func<T, T, float, T> InterpolateFunction
        {
            get => _interpolate;
            set => _interpolate = value;
        }

        public InterpolateIntervalAction<T> WithInterpolateFunction(Func<T, T, float, T> interpolate)
        {
            _interpolate = interpolate;
            return this;
        }

        /// <summary>Over the duration (ms) from the start value to the destination value, by the interpolation function.</summary>
        public InterpolateIntervalAction<T> WithParameters(float durationMilliseconds, T startValue, T destinationValue, Func<T, T, float, T> actionValue)
        {
            DurationInMilliseconds = durationMilliseconds;
            StartValue = startValue;
            EndValue = destinationValue;
            _interpolate = actionValue;
            return this;
        }

        /// <summary>The action hears each value.</summary>
        public InterpolateIntervalAction<T> WithAction(Action<T> action)
        {
            ValueChange += action;
            return this;
        }

        /// <summary>The easing of the elapsed part (0 to 1) of the duration.</summary>
        public InterpolateIntervalAction<T> WithTimeFunction(Func<float, float> timeFunction)
        {
            _timeFunction = timeFunction;
            return this;
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var t = DurationInMilliseconds <= 0 ? 1f : Math.Min(1f, elapsedTime / DurationInMilliseconds);
            var part = _timeFunction != null ? _timeFunction(t) : t;
            // The function runs on each update even with no one hearing the value (callers that set their node in it).
            var value = _interpolate != null ? _interpolate(StartValue, EndValue, part) : (t >= 1f ? EndValue : StartValue);
            ValueChange?.Invoke(value);
            return t >= 1f;
        }

        public override void End()
        {
            ValueChange?.Invoke(EndValue);
            base.End();
        }
    }
}
