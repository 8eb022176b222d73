/*
 * Plays a list of interval actions one after another, beginning only the first in Begin and moving
 * on as each finishes. Within a single Update it can pass through several finished actions,
 * beginning and stepping each successor with the same time value, so a zero-length step does not
 * cost a frame. End cuts the series short and, unless told otherwise, begins and ends every action
 * not yet reached so each still applies its end state. The list must be non-empty by the time
 * Begin runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationActions
{
    public class QuickSeriesAction : AbstractIntervalAction, IEnumerable<AbstractIntervalAction>
    {
        private readonly List<AbstractIntervalAction> _actions;
        /// <summary>
        /// Position of the running action; Update and End both keep it at or below the last index.
        /// </summary>
        private int _index;
        private readonly bool _isNeedFinishRemainingActions;

        public QuickSeriesAction(List<AbstractIntervalAction> actions, bool isNeedFinishRemainingActions = true)
        {
            _isNeedFinishRemainingActions = isNeedFinishRemainingActions;
            if (actions == null || actions.Count == 0)
            {
                throw new ArgumentException("Parameter 'actions' can't be null or empty.");
            }
            _actions = actions;
        }

        /// <summary>
        /// ToList runs before the delegated constructor's checks, so a null array fails here with
        /// the LINQ exception rather than the ArgumentException.
        /// </summary>
        public QuickSeriesAction(params AbstractIntervalAction[] actions) :
            this(actions.ToList())
        {

        }

        /// <summary>
        /// The collection-initializer form machine 447 builds it with: the actions come through Add, after construction
        /// (so the list is not empty by the time the series begins).
        /// </summary>
        public QuickSeriesAction()
        {
            _isNeedFinishRemainingActions = true;
            _actions = new List<AbstractIntervalAction>();
        }

        public void Add(AbstractIntervalAction action) => _actions.Add(action);

        public IEnumerator<AbstractIntervalAction> GetEnumerator() => _actions.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();

        public override void Begin()
        {
            base.Begin();
            _index = 0;
            // An empty list, as left by the parameterless constructor when nothing is added,
            // throws here on index 0.
            _actions[_index].Begin();
        }

        public override void End()
        {
            if (!IsDone)
            {
                _actions[_index].End();
                if (_isNeedFinishRemainingActions)
                {
                    for (var i = _index + 1; i < _actions.Count; ++i)
                    {
                        _actions[i].Begin();
                        _actions[i].End();
                    }
                }
                _index = _actions.Count - 1;
            }
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            var action = _actions[_index];
            action.Step(lastupdatetime);
            // Example with three actions: if the first finishes this frame, the index moves to 1
            // and the second begins and steps; if that is done too, the index moves to 2; at the
            // last action the loop stops even when it is done.
            while (action.IsDone)
            {
                if (_index >= _actions.Count - 1)
                {
                    break;
                }
                ++_index;
                action = _actions[_index];
                action.Begin();
                action.Step(lastupdatetime);
            }
            // Only the last action finishing ends the series; earlier completions just advance the
            // index.
            return _index == _actions.Count - 1 && _actions[_index].IsDone;
        }
    }
}
