// Stand-in for the framework's request throttler (Core.Http.HttpThrottler): how many requests may be under way at once;
// NullThrottler lets every request through.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Http
{
    public class HttpThrottler
    {
        public static readonly HttpThrottler NullThrottler = new HttpThrottler(0);

        private readonly SemaphoreSlim _gate;

        /// <summary>At most that many requests at once (0: no limit).</summary>
        public HttpThrottler(int maxConcurrentRequests)
        {
            _gate = maxConcurrentRequests > 0 ? new SemaphoreSlim(maxConcurrentRequests) : null;
        }

        public async Task<IDisposable> Enter(CancellationToken token)
        {
            if (_gate == null)
                return new Exit(null);
            await _gate.WaitAsync(token).ConfigureAwait(false);
            return new Exit(_gate);
        }

        private sealed class Exit : IDisposable
        {
            private SemaphoreSlim _gate;

            public Exit(SemaphoreSlim gate)
            {
                _gate = gate;
            }

            public void Dispose() => Interlocked.Exchange(ref _gate, null)?.Release();
        }
    }
}
