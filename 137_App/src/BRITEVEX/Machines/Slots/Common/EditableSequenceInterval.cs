// Written from the program's callers: BRITEVEX.Machines.Slots.Common.EditableSequenceInterval is used here but not held by
// this program. A sequence of actions (one after another) whose list may still be changed (actions inserted, as the skippable
// ones by an action plan builder) until it begins; it then runs the actions the list holds at that moment.
using System.Collections.Generic;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Common
{
    public class EditableSequenceInterval : AbstractIntervalAction
    {
        private SequenceInterval _running;

        public EditableSequenceInterval() : this(new List<AbstractIntervalAction>())
        {
        }

        public EditableSequenceInterval(List<AbstractIntervalAction> actions)
        {
            ChildActions = actions ?? new List<AbstractIntervalAction>();
        }

        /// <summary>The actions, in the order they run.</summary>
        public List<AbstractIntervalAction> ChildActions { get; }

        public override void Begin()
        {
            base.Begin();
            _running = new SequenceInterval(ChildActions);
            _running.Begin();
        }

        public override void End()
        {
            if (_running != null && !_running.IsDone)
                _running.End();
            base.End();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime) => _running == null || _running.Step(lastUpdateTime);

        public override IReadOnlyList<AbstractAction> GetInnerActions() => ChildActions;
    }
}
