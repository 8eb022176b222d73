/*
 * Loops one inner action indefinitely. Each time its Step reports finished, Update restarts it
 * with Begin and keeps the repeat running. Interrupt only raises a flag, which Update checks at
 * the end of a cycle, so the repeat stops after the current pass completes rather than mid-pass.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;

namespace BRITEVEX.AnimationActions
{
    public class SkippableRepeatAction : AbstractIntervalAction
    {
        private bool _skipped;

        public readonly AbstractAction Action;

        public SkippableRepeatAction(AbstractAction action)
        {
            Action = action;
        }

        /// <summary>
        /// When repeated action is in process, it can be interrupted by calling this method.
        /// </summary>
        public void Interrupt()
        {
            if (!_skipped)
            {
                _skipped = true;
            }
        }

        public override void Begin()
        {
            // Cleared before each run so an interrupt from an earlier run does not end this one at
            // its first cycle.
            _skipped = false;
            base.Begin();
            Action.Begin();
        }

        public override void End()
        {
            Action.End();
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            if (Action.Step(lastupdatetime))
            {
                if (_skipped)
                {
                    return true;
                }
                Action.Begin();
                return false;
            }
            return false;
        }
    }
}
