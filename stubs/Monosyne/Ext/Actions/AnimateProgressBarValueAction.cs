// Stand-in for the Monosyne engine's progress bar animation: moves the bar's value from one value to another over
// the duration.
using System;
using Monosyne.Actions.Interval;
using Monosyne.Scene.V3.Widgets;

namespace Monosyne.Ext.Actions
{
    public class AnimateProgressBarValueAction : AbstractIntervalAction
    {
        private readonly ProgressBarNode _progressBar;
        private readonly float _from;
        private readonly float _to;

        public AnimateProgressBarValueAction(ProgressBarNode progressBar, float from, float to, float durationInMilliseconds)
        {
            _progressBar = progressBar;
            _from = from;
            _to = to;
            DurationInMilliseconds = durationInMilliseconds;
        }

        public override void Begin()
        {
            base.Begin();
            _progressBar.Numeric.Value = _from;
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var t = DurationInMilliseconds <= 0 ? 1f : Math.Min(1f, elapsedTime / DurationInMilliseconds);
            _progressBar.Numeric.Value = _from + (_to - _from) * t;
            return t >= 1f;
        }

        public override void End()
        {
            _progressBar.Numeric.Value = _to;
            base.End();
        }
    }
}
