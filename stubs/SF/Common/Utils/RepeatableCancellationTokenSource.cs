// Stand-in for the framework's reusable cancellation (SF.Common.Utils.RepeatableCancellationTokenSource): Cancel ends the
// token given so far and a new one takes its place.
using System.Threading;

namespace SF.Common.Utils
{
    public class RepeatableCancellationTokenSource
    {
        private CancellationTokenSource _source = new CancellationTokenSource();

        public CancellationToken Token => _source.Token;

        public void Cancel()
        {
            var cancelled = Interlocked.Exchange(ref _source, new CancellationTokenSource());
            cancelled.Cancel();
        }

        public void Dispose() => _source.Dispose();
    }
}
