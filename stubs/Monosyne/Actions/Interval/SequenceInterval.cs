// Stand-in for the Monosyne engine's sequence action: the actions run one after another; it is done when the last is.
using System.Collections.Generic;
using System.Linq;

namespace Monosyne.Actions.Interval
{
    public class SequenceInterval : AbstractIntervalAction
    {
        private readonly AbstractIntervalAction[] _actions;
        private int _current;

        public SequenceInterval(params AbstractIntervalAction[] actions)
        {
            _actions = (actions ?? new AbstractIntervalAction[0]).Where(a => a != null).ToArray();
            DurationInMilliseconds = _actions.Sum(a => a.DurationInMilliseconds);
        }

        public SequenceInterval(IEnumerable<AbstractIntervalAction> actions) : this(actions.ToArray())
        {
        }

        public override void Begin()
        {
            base.Begin();
            _current = 0;
            if (_actions.Length > 0)
                _actions[0].Begin();
        }

        public override void End()
        {
            // Ending early applies what is left in order.
            for (; _current < _actions.Length; _current++)
            {
                if (!_actions[_current].IsDone)
                    _actions[_current].End();
            }
            base.End();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var frame = lastUpdateTime;
            while (_current < _actions.Length)
            {
                if (!_actions[_current].Step(frame))
                    return false;
                frame = 0;
                _current++;
                if (_current < _actions.Length)
                    _actions[_current].Begin();
            }
            return true;
        }

        public override IReadOnlyList<AbstractAction> GetInnerActions() => _actions;
    }
}
