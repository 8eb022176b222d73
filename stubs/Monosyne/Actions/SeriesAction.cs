// Stand-in for the Monosyne engine's series action: the actions run one after another, the next beginning on the
// frame after the previous one is done. Ended early, it ends the running action and begins and ends the rest, so
// each applies its final effect. Actions may be added (a collection initializer) before it begins.
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;

namespace Monosyne.Actions
{
    public class SeriesAction : AbstractIntervalAction, System.Collections.IEnumerable
    {
        private readonly List<AbstractIntervalAction> _actions;
        private int _index;

        public SeriesAction(params AbstractIntervalAction[] actions)
        {
            _actions = new List<AbstractIntervalAction>(actions ?? new AbstractIntervalAction[0]);
        }

        public SeriesAction(IEnumerable<AbstractIntervalAction> actions) : this(actions.ToArray())
        {
        }

        public override void Begin()
        {
            base.Begin();
            _index = 0;
            if (_actions.Count > 0)
                _actions[0].Begin();
        }

        public override void End()
        {
            if (!IsDone && _index < _actions.Count)
            {
                if (!_actions[_index].IsDone)
                    _actions[_index].End();
                for (var i = _index + 1; i < _actions.Count; i++)
                {
                    _actions[i].Begin();
                    _actions[i].End();
                }
                _index = _actions.Count;
            }
            base.End();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            if (_index >= _actions.Count)
                return true;
            if (_actions[_index].Step(lastUpdateTime))
            {
                _index++;
                if (_index >= _actions.Count)
                    return true;
                _actions[_index].Begin();
            }
            return false;
        }

        public override IReadOnlyList<AbstractAction> GetInnerActions() => _actions;

        public void Add(AbstractIntervalAction action) => _actions.Add(action);

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _actions.GetEnumerator();
    }
}
