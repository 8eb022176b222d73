/*
 * Wraps a single-slot SemaphoreSlim as an async mutex. After disposal, Release does nothing, and a
 * lock keeps the disposed check and the release or dispose from overlapping.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace MailRu
{
    internal class SynchronizedSemaphore : IDisposable
    {
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
        private readonly object _sync = new object();
        private bool _isDisposed = false;

        /// <summary>
        /// Waits without cancellation; the starting count of 1 admits one holder at a time.
        /// </summary>
        public Task Wait() => _semaphore.WaitAsync(CancellationToken.None);

        public void Release()
        {
            lock (_sync)
            {
                if (!_isDisposed)
                {
                    _semaphore.Release();
                }
            }
        }

        public void Dispose() => Dispose(true);

        private void Dispose(bool disposing)
        {
            if (disposing && !_isDisposed)
            {
                lock (_sync)
                {
                    _isDisposed = true;
                    _semaphore.Dispose();
                }
            }
        }
    }
}
