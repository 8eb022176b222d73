/*
 * Wraps an inner interval action that subclasses supply through Build. Begin creates the inner
 * action once and reuses it afterwards, Update steps it and reports when it is done, and End ends
 * it before the base action ends.
 */
namespace BRITEVEX.AnimationActions
{
    using Monosyne.Actions;
    using Monosyne.Actions.Interval;

    public abstract class BaseAction : AbstractIntervalAction
    {
        private AbstractAction _action;

        public override void Begin()
        {
            // Build runs only on the first Begin, so later Begins restart the same inner instance.
            _action = _action ?? Build();
            base.Begin();
            if (_action != null)
            {
                _action.Begin();
            }
        }

        public override void End()
        {
            if (_action != null)
            {
                _action.End();
            }
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            if (_action == null)
            {
                // If Build returned null, the action finishes on its first update.
                return true;
            }
            _action.Step(lastupdatetime);
            return _action.IsDone;
        }

        protected abstract AbstractIntervalAction Build();
    }
}
