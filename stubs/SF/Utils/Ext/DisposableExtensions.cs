// Stand-in for the framework's disposable extensions (SF.Utils.Ext): runs an asynchronous body while a disposable
// (an overlay, a lock) is held, and disposes it when the body ends, whether it completes or throws.
using System;
using System.Threading.Tasks;

namespace SF.Utils.Ext
{
    public static class DisposableExtensions
    {
        public static async Task<TResult> UsingAsync<TDisposable, TResult>(this TDisposable disposable, Func<TDisposable, Task<TResult>> body)
            where TDisposable : IDisposable
        {
            using (disposable)
            {
                return await body(disposable);
            }
        }
    }
}
