/*
 * Declares a resumable state machine with disposable subscriptions to entry into and exit from
 * keyed states.
 */
using System;

namespace ArtEngine.Base.ArtEngine.StateMachine
{
    public interface IStateMachine
    {
        void Resume();
        IDisposable SubscribeStateEntered(string key,Action action);
        IDisposable SubscribeStateExited(string key,Action action);
    }
}
