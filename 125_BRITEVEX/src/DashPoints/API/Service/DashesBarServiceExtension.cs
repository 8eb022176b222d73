/*
 * Returns the service's dash points state model, choosing one of three paths by its current value.
 * While the model is still Initial, the task waits for the next DashesBarModelUpdated event or for
 * cancellation. When it is Empty, a refresh for the sub-feature is requested. Any other value is
 * returned at once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.DashPoints.API.Model;

namespace BRITEVEX.DashPoints.API.Service
{
    public static class DashesBarServiceExtension
    {
        public static Task<DashPointsStateModel> GetData(this IDashPointsService service, CancellationToken token, string subFeature = "")
        {
            if (service.DashPointsStateModel == DashPointsStateModel.Initial)
            {
                var taskSource = new TaskCompletionSource<DashPointsStateModel>();
                // The handler is declared before it is assigned so it can unsubscribe itself.
                // TrySetResult keeps a second firing, from the event and the token, from throwing.
                Action lambda = null;
                IDisposable tokenRegistration = null;
                lambda = () =>
                {
                    service.DashesBarModelUpdated -= lambda;
                    tokenRegistration?.Dispose();
                    taskSource.TrySetResult(service.DashPointsStateModel);
                };
                // Cancellation runs the same handler, so the task completes normally with whatever
                // model the service then holds, not as cancelled.
                tokenRegistration = token.Register(lambda);
                service.DashesBarModelUpdated += lambda;
                return taskSource.Task;
            }

            if (service.DashPointsStateModel == DashPointsStateModel.Empty)
            {
                return service.RefreshDashesBarData(subFeature);
            }

            return Task.FromResult(service.DashPointsStateModel);
        }
    }
}
