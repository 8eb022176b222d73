// Stand-in for the Monosyne engine's progress bar value animation: moves the bar's value evenly from one value to
// another over the action's duration.
using Monosyne.Actions.Interval;

namespace Monosyne.Scene.V3.Widgets
{
    public class ProgressBarValueAction : AbstractIntervalAction
    {
        private readonly ProgressBarNumeric _numeric;
        private readonly float _from;
        private readonly float _to;

        public ProgressBarValueAction(ProgressBarNumeric numeric, float from, float to)
        {
            _numeric = numeric;
            _from = from;
            _to = to;
        }

        public override void Begin()
        {
            base.Begin();
            _numeric.Value = _from;
        }

        public override void End()
        {
            _numeric.Value = _to;
            base.End();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var done = base.Update(elapsedTime, lastUpdateTime);
            if (!done)
                _numeric.Value = _from + (_to - _from) * elapsedTime / DurationInMilliseconds;
            return done;
        }
    }
}
