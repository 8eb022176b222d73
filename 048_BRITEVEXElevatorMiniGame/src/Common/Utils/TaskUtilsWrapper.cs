/*
 * Instance wrapper that forwards FromEvent to the static Core.Utils.TaskUtils helper, letting
 * callers depend on ITaskUtilsWrapper rather than the static call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;

namespace BRITEVEX.ElevatorMiniGame.Common.Utils
{
    public class TaskUtilsWrapper : ITaskUtilsWrapper
    {
        public Task FromEvent(Action<Action> subscribe, Action<Action> unSubscribe, CancellationToken cancellationToken = new CancellationToken())
        {
            return Core.Utils.TaskUtils.FromEvent(subscribe, unSubscribe, cancellationToken);
        }
    }
}
