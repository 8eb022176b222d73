// Stand-in for the framework's async helpers (Core.Utils.AsyncOps): runs a function on a background thread; the result
// is cancelled when the token ends first.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Utils
{
    public static class AsyncOps
    {
        public static async Task<OperationResult<T>> TryOnBackgroundThread<T>(Func<T> function, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                return new OperationResult<T>();
            var value = await Task.Run(function);
            return token.IsCancellationRequested ? new OperationResult<T>() : new OperationResult<T>(value);
        }
    }
}
