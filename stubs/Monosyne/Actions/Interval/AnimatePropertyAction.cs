// Stand-in for the Monosyne engine's property animation: each frame sets the value GetNewValue gives for the elapsed
// time, until the duration has elapsed or the value reached EndValue; End sets EndValue.
using System.Collections.Generic;

namespace Monosyne.Actions.Interval
{
    public abstract class AnimatePropertyAction<T> : AbstractIntervalAction
    {
        public T StartValue { get; set; }

        public T EndValue { get; set; }

        protected abstract void SetValue(T value);

        protected abstract T GetNewValue(float elapsedTime);

        /// <summary>0 when the values are equal.</summary>
        protected virtual int Compare(T v1, T v2) => EqualityComparer<T>.Default.Equals(v1, v2) ? 0 : -1;

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            if (elapsedTime >= DurationInMilliseconds)
            {
                SetValue(EndValue);
                return true;
            }
            var value = GetNewValue(elapsedTime);
            SetValue(value);
            return Compare(value, EndValue) == 0;
        }

        public override void End()
        {
            SetValue(EndValue);
            base.End();
        }
    }
}
