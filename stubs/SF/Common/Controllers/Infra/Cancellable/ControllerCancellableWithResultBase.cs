// Stand-in for the framework's cancellable controller with a result
// (SF.Common.Controllers.Infra.Cancellable.ControllerCancellableWithResultBase<T>): on start it runs OnCancellableStart;
// whatever ends it once the controller has stopped cancels the result, and a failure before goes to OnException, after
// which the result fails with it. CancelableCall runs a step the same way from an event handler. The non-generic one completes with
// Monosyne.Unit once its start has run to its end.
using System;
using System.Threading.Tasks;
using XLog;

namespace SF.Common.Controllers.Infra.Cancellable
{
    public abstract class ControllerCancellableWithResultBase<T> : ControllerWithResultBase<T>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ControllerCancellableWithResultBase");

        protected abstract Task OnCancellableStart();

        protected override async void OnStart()
        {
            await RunCancellableStart();
        }

        protected virtual Task RunCancellableStart() => CancelableCall(OnCancellableStart);

        /// <summary>What the controller does on a failure before its result fails with it.</summary>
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
                // Stopped while the step ran: what failed with it ends nothing but the result.
                Cancel();
            }
            catch (Exception ex)
            {
                try
                {
                    await OnException(ex);
                }
                catch (Exception handlingFailure)
                {
                    Log.Error($"{GetType().Name} failed handling a failure: {handlingFailure}");
                }
                Fail(ex);
            }
            return default;
        }
    }

    public abstract class ControllerCancellableWithResultBase : ControllerCancellableWithResultBase<Monosyne.Unit>
    {
        /// <summary>A start that has run to its end (not failed nor cancelled) completes the controller.</summary>
        protected override async Task RunCancellableStart()
        {
            await base.RunCancellableStart();
            Complete(Monosyne.Unit.Nothing);
        }
    }
}
