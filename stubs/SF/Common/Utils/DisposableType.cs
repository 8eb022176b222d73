// Stand-in for the framework's disposable base (SF.Common.Utils.DisposableType): a token that is cancelled once the
// object is disposed, which its work in flight checks after each await.
using System;
using System.Threading;

namespace SF.Common.Utils
{
    public abstract class DisposableType : IDisposableType
    {
        private readonly CancellationTokenSource _dispose = new CancellationTokenSource();

        protected CancellationToken DisposeToken => _dispose.Token;

        public virtual void Dispose()
        {
            _dispose.Cancel();
        }
    }
}
