// Stand-in for the messaging library's semaphore helper (Messaging.SemaphoreUtils): `using (await gate.LockAsync())`
// holds the semaphore for the block.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Messaging
{
    public static class SemaphoreUtils
    {
        public static async Task<IDisposable> LockAsync(this SemaphoreSlim semaphore)
        {
            await semaphore.WaitAsync().ConfigureAwait(false);
            return new Releaser(semaphore);
        }

        private sealed class Releaser : IDisposable
        {
            private SemaphoreSlim _semaphore;

            public Releaser(SemaphoreSlim semaphore)
            {
                _semaphore = semaphore;
            }

            public void Dispose() => Interlocked.Exchange(ref _semaphore, null)?.Release();
        }
    }
}
