// Stand-in for the Monosyne engine's function action: calls the function once, when the action begins or (with
// callOnEnd) when it ends, and is done on its first step.
using System;
using Monosyne.Actions.Interval;

namespace Monosyne.Actions
{
    public class FuncIntervalAction : AbstractIntervalAction
    {
        private readonly Action _func;
        private readonly bool _callOnEnd;
        private bool _called;

        // fireOnCopy: copies of the action made by the engine call the function too; this stand-in makes no copies, so the
        // flag is only kept.
        public FuncIntervalAction(Action func, bool callOnEnd = false, bool fireOnCopy = false)
        {
            FireOnCopy = fireOnCopy;
            _func = func;
            _callOnEnd = callOnEnd;
        }

        public bool FireOnCopy { get; }

        public override void Begin()
        {
            base.Begin();
            _called = false;
            if (!_callOnEnd)
                Call();
        }

        public override void End()
        {
            if (_callOnEnd)
                Call();
            base.End();
        }

        private void Call()
        {
            if (_called)
                return;
            _called = true;
            _func?.Invoke();
        }
    }
}
