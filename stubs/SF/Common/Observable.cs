// Stand-in for the framework's task flow helpers (SF.Common.Observable and its task extensions): FromAsync starts the
// work at once and gives its task; Then runs the next step on the result; Catch hands a failure to a handler
// instead of letting it escape.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SF.Common
{
    public static class Observable
    {
        /// <summary>Starts the work now; a failure, even a synchronous one, is in the returned task.</summary>
        public static Task<T> FromAsync<T>(Func<Task<T>> work)
        {
            try
            {
                return work();
            }
            catch (Exception e)
            {
                return Task.FromException<T>(e);
            }
        }
    }

    public static class ObservableTaskExtensions
    {
        /// <summary>The next step on the task's result; skipped (the task is cancelled) once the token is cancelled.</summary>
        public static async Task<TResult> Then<T, TResult>(this Task<T> task, Func<T, TResult> next, CancellationToken token = default(CancellationToken))
        {
            var result = await task;
            token.ThrowIfCancellationRequested();
            return next(result);
        }

        /// <summary>The task's result, or default after its failure has been handed to onError.</summary>
        public static async Task<T> Catch<T>(this Task<T> task, Action<Exception> onError)
        {
            try
            {
                return await task;
            }
            catch (Exception e)
            {
                onError(e);
                return default(T);
            }
        }
    }
}
