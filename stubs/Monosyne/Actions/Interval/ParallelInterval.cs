// Stand-in for the Monosyne engine's parallel action: all the actions run together; it is done when all are. Actions may
// be added (a collection initializer) before it begins.
using System.Collections.Generic;
using System.Linq;

namespace Monosyne.Actions.Interval
{
    public class ParallelInterval : AbstractIntervalAction, System.Collections.IEnumerable
    {
        private readonly List<AbstractIntervalAction> _actions;

        public ParallelInterval(params AbstractIntervalAction[] actions)
        {
            _actions = new List<AbstractIntervalAction>(actions ?? new AbstractIntervalAction[0]);
        }

        public ParallelInterval(IEnumerable<AbstractIntervalAction> actions) : this(actions.ToArray())
        {
        }

        public override void Begin()
        {
            base.Begin();
            foreach (var action in _actions)
                action.Begin();
        }

        public override void End()
        {
            foreach (var action in _actions)
                if (!action.IsDone)
                    action.End();
            base.End();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            var allDone = true;
            foreach (var action in _actions)
                if (!action.IsDone && !action.Step(lastUpdateTime))
                    allDone = false;
            return allDone;
        }

        public override IReadOnlyList<AbstractAction> GetInnerActions() => _actions;

        public void Add(AbstractIntervalAction action) => _actions.Add(action);

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _actions.GetEnumerator();
    }
}
