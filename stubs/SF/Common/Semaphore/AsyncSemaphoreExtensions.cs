// Stand-in for the framework's semaphore helpers (SF.Common.Semaphore): runs the work while holding the semaphore, so
// callers run it one after another.
using System;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace SF.Common.Semaphore
{
    public static class AsyncSemaphoreExtensions
    {
        public static async Task<T> ExecuteConcurrently<T>(this AsyncSemaphore semaphore, Func<Task<T>> work)
        {
            using (await semaphore.LockAsync())
                return await work();
        }

        /// <summary>Runs the work once the semaphore is free; a cancelled wait does not run it.</summary>
        public static async Task ExecuteConcurrently(this AsyncSemaphore semaphore, Func<Task> work, CancellationToken cancellationToken)
        {
            using (await semaphore.LockAsync(cancellationToken))
                await work();
        }

        /// <summary>As ExecuteConcurrently; a wait for the semaphore ends (cancelled) with the token.</summary>
        public static async Task<T> ExecuteConcurrently<T>(this AsyncSemaphore semaphore, Func<Task<T>> work, CancellationToken token)
        {
            using (await semaphore.LockAsync(token))
                return await work();
        }
    }
}
