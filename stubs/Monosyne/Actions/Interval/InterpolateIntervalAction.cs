// Stand-in for the Monosyne engine's interpolating action: over its duration it raises ValueChange with the value
// its interpolation function gives between StartValue and EndValue; End raises EndValue.
using System;

namespace Monosyne.Actions.Interval
{
    public class InterpolateIntervalAction<T> : AbstractIntervalAction
    {
        private Func<T, T, float, T> _interpolate;

        public T StartValue { get; set; }

        public T EndValue { get; set; }

        public event Action<T> ValueChange;

        public InterpolateIntervalAction<T> WithInterpolateFunction(Func<T, T, float, T> interpolate)
        {
            _interpolate = interpolate;
            return this;
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var t = DurationInMilliseconds <= 0 ? 1f : Math.Min(1f, elapsedTime / DurationInMilliseconds);
            ValueChange?.Invoke(_interpolate != null ? _interpolate(StartValue, EndValue, t) : (t >= 1f ? EndValue : StartValue));
            return t >= 1f;
        }

        public override void End()
        {
            ValueChange?.Invoke(EndValue);
            base.End();
        }
    }
}
