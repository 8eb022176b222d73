/*
 * Turns an event, passed as subscribe and unsubscribe callbacks, into an awaitable Task with
 * optional cancellation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ElevatorMiniGame.Common.Utils
{
    public interface ITaskUtilsWrapper
    {
        Task FromEvent(Action<Action> subscribe, Action<Action> unSubscribe, CancellationToken cancellationToken = default(CancellationToken));
    }
}
