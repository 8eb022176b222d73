// Stand-in for the framework's Core.Utils.Disposable: runs the given action when it is disposed, once.
using System;
using System.Threading;

namespace Core.Utils
{
    public class Disposable : IDisposable
    {
        private Action _dispose;

        public Disposable(Action dispose)
        {
            _dispose = dispose;
        }

        public void Dispose()
        {
            Interlocked.Exchange(ref _dispose, null)?.Invoke();
        }
    }
}
