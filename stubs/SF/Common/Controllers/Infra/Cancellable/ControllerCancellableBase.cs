// Stand-in for the framework's cancellable controller without a result (SF.Common.Controllers.Infra.Cancellable.ControllerCancellableBase):
// on start it runs OnCancellableStart; CancelableCall runs a step so, and a failure goes to OnException unless the controller
// has stopped meanwhile (then the step's end is dropped).
using System;
using System.Threading.Tasks;
using XLog;

namespace SF.Common.Controllers.Infra.Cancellable
{
    public abstract class ControllerCancellableBase : ControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ControllerCancellableBase");

        protected abstract Task OnCancellableStart();

        protected override async void OnStart()
        {
            await CancelableCall(OnCancellableStart);
        }

        protected virtual Task OnException(Exception ex)
        {
            Log.Error($"{GetType().Name} failed: {ex}");
            return Task.CompletedTask;
        }

        protected async Task CancelableCall(Func<Task> call)
        {
            await CancelableCall(async () =>
            {
                await call();
                return true;
            });
        }

        protected async Task<TResult> CancelableCall<TResult>(Func<Task<TResult>> call)
        {
            try
            {
                return await call();
            }
            catch (Exception) when (StopToken.IsCancellationRequested || !IsControllerAlive)
            {
            }
            catch (Exception ex)
            {
                await OnException(ex);
            }
            return default;
        }
    }
}
