// Stand-in for the Monosyne engine's timed action: plays the action it wraps for the duration given and is done then,
// the wrapped action ended if it is still running (ended earlier when End is called).
using Monosyne.Actions.Interval;

namespace Monosyne.Actions
{
    public class TimedIntervalAction : AbstractIntervalAction
    {
        private readonly AbstractIntervalAction _action;

        public TimedIntervalAction(AbstractIntervalAction action, float durationInMilliseconds)
        {
            _action = action;
            DurationInMilliseconds = durationInMilliseconds;
        }

        public override void Begin()
        {
            base.Begin();
            _action?.Begin();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            if (_action != null && !_action.IsDone)
                _action.Step(lastUpdateTime);
            return elapsedTime >= DurationInMilliseconds;
        }

        public override void End()
        {
            if (_action != null && !_action.IsDone)
                _action.End();
            base.End();
        }
    }
}
