// Stand-in for the framework's controller with a result (SF.Common.Controllers.Infra.ControllerWithResultBase<T>):
// Result completes with the value the controller completes with, or fails with the error it fails with (the first
// of the two wins).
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
    }
}
