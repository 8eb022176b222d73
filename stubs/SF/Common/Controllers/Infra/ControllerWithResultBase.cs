// Stand-in for the framework's controller with a result (SF.Common.Controllers.Infra.ControllerWithResultBase<T>):
// Result completes with the value the controller completes with, fails with the error it fails with, or is cancelled
// when the controller cancels (the first of these wins). The non-generic one completes with Monosyne.Unit.
using System;
using System.Threading.Tasks;

namespace SF.Common.Controllers.Infra
{
    public abstract class ControllerWithResultBase<T> : ControllerBase
    {
        private readonly TaskCompletionSource<T> _result = new TaskCompletionSource<T>();

        public Task<T> Result => _result.Task;

        protected void Complete(T result)
        {
            _result.TrySetResult(result);
        }

        protected void Fail(Exception exception)
        {
            _result.TrySetException(exception);
        }

        /// <summary>Ends the result as cancelled (unless it has already ended).</summary>
        public void Cancel()
        {
            _result.TrySetCanceled();
        }
    }

    public abstract class ControllerWithResultBase : ControllerWithResultBase<Monosyne.Unit>
    {
    }
}
