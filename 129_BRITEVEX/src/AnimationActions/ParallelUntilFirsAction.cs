/*
 * Runs a fixed set of interval actions side by side. Begin and End pass through to every child,
 * and each Update steps all of them with the same time value. The group reports finished in the
 * first frame in which any child's Step returns true, so the earliest child to complete ends the
 * whole group.
 */
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationActions
{
    public class ParallelUntilFirsAction : AbstractIntervalAction
    {
        private readonly AbstractIntervalAction[] _childActions;

        public ParallelUntilFirsAction(AbstractIntervalAction[] childActions)
        {
            _childActions = childActions;
        }

        public override void Begin()
        {
            base.Begin();
            foreach (var childAction in _childActions)
            {
                childAction.Begin();
            }
        }

        public override void End()
        {
            foreach (var childAction in _childActions)
            {
                childAction.End();
            }
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            var result = false;
            foreach (var anim in _childActions)
            {
                // The non-short-circuit |= keeps stepping every child even after one has reported
                // true this frame; an empty array never yields true, so the group would never
                // finish on its own.
                result |= anim.Step(lastupdatetime);
            }
            return result;
        }

        public override System.Collections.Generic.IReadOnlyList<Monosyne.Actions.AbstractAction> GetInnerActions()
        {
            return _childActions;
        }
    }
}
