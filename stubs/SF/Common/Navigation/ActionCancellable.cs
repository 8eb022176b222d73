// Stand-in for the framework's cancellable made of an action (SF.Common.Navigation.ActionCancellable): cancelling it
// runs the action.
using System;

namespace SF.Common.Navigation
{
    public class ActionCancellable : ICancellable
    {
        private readonly Action _cancel;

        public ActionCancellable(Action cancel)
        {
            _cancel = cancel;
        }

        public void Cancel() => _cancel();
    }
}
