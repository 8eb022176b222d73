// Stand-in for the framework's disposal helper (SF.Common.UnityServices.Utils): disposes what may be null.
using System;

namespace SF.Common.UnityServices.Utils
{
    public static class DisposableExtensions
    {
        public static void DisposeIfNotNull(this IDisposable disposable)
        {
            disposable?.Dispose();
        }
    }
}
