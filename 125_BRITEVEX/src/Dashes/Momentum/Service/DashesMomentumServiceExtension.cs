/*
 * Returns the service's model, waiting or refreshing first when needed. While the model is
 * Initial, the task completes on the next update or on cancellation; while it is Empty, a refresh
 * runs. Otherwise the current model is returned at once.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Dashes.Momentum.Api.Model;

namespace BRITEVEX.Dashes.Momentum.Service
{
    public static class DashesMomentumServiceExtension
    {
        public static Task<DashesMomentumInfoModel> GetInfo(this IDashesMomentumService service, CancellationToken token)
        {
            if (service.InfoModel == DashesMomentumInfoModel.Initial)
            {
                var taskSource = new TaskCompletionSource<DashesMomentumInfoModel>();
                System.Action lambda = null;
                System.IDisposable tokenRegistration = null;

                // Runs from either the event or cancellation, detaching both, and TrySetResult
                // ignores a second call. On cancellation the result is the current model, possibly
                // still Initial, not a cancelled task.
                lambda = () =>
                {
                    service.MultipliersUpdated -= lambda;
                    tokenRegistration?.Dispose();
                    taskSource.TrySetResult(service.InfoModel);
                };
                            
                // An already cancelled token runs the lambda inside Register, before the handler
                // is attached; the handler then detaches itself on the next update.
                tokenRegistration = token.Register(lambda);
                service.MultipliersUpdated += lambda;

                return taskSource.Task;
            }
            
            if (service.InfoModel == DashesMomentumInfoModel.Empty)
            {
                return service.RefreshInfo();
            }
            
            return Task.FromResult(service.InfoModel);
        }
    }
}
