// Stand-in for the Monosyne engine's function action: calls the function once, when the action begins or (with
// callOnEnd) when it ends, and is done on its first step. With singleCall the function is called only the first time the
// action runs (not again when it is run again); with runIfStopped it is called even when the action is ended without
// having begun (stopped before its turn).
using System;
using Monosyne.Actions.Interval;

namespace Monosyne.Actions
{
    public class FuncIntervalAction : AbstractIntervalAction
    {
        private readonly Action _func;
        private readonly bool _callOnEnd;
        private readonly bool _singleCall;
        private readonly bool _runIfStopped;
        private bool _called;
        private bool _begun;

        // fireOnCopy: copies of the action made by the engine call the function too; this stand-in makes no copies, so the
        // flag is only kept.
        public FuncIntervalAction(Action func, bool callOnEnd = false, bool fireOnCopy = false, bool singleCall = false, bool runIfStopped = false)
        {
            FireOnCopy = fireOnCopy;
            _func = func;
            _callOnEnd = callOnEnd;
            _singleCall = singleCall;
            _runIfStopped = runIfStopped;
        }

        public bool FireOnCopy { get; }

        public override void Begin()
        {
            base.Begin();
            _begun = true;
            if (!_singleCall)
                _called = false;
            if (!_callOnEnd)
                Call();
        }

        public override void End()
        {
            if (_callOnEnd || (_runIfStopped && !_begun))
                Call();
            _begun = false;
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
