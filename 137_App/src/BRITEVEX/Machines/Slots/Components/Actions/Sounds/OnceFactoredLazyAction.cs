// Written from the program's callers: BRITEVEX.Machines.Slots.Components.Actions.Sounds.OnceFactoredLazyAction is used here but not held by this program.
// A lazy action whose inner action is made once, when it first begins, and played again on each later run (a repeated
// plan reuses it instead of building it anew).
using System;
using Monosyne.Actions.Interval;

namespace BRITEVEX.Machines.Slots.Components.Actions.Sounds
{
    public class OnceFactoredLazyAction : AbstractIntervalAction
    {
        private readonly Func<AbstractIntervalAction> _actionFactory;
        private AbstractIntervalAction _action;

        public OnceFactoredLazyAction(Func<AbstractIntervalAction> actionFactory)
        {
            _actionFactory = actionFactory;
        }

        public override void Begin()
        {
            base.Begin();
            if (_action == null)
                _action = _actionFactory();
            _action.Begin();
        }

        protected override bool Update(float elapsedTime, float lastUpdateTime)
        {
            _action.Step(lastUpdateTime);
            return _action.IsDone;
        }

        public override void End()
        {
            if (_action != null && !_action.IsDone)
                _action.End();
            base.End();
        }
    }
}
