// Stand-in for the Monosyne engine's extension helpers.
using System;

namespace Monosyne.Ext
{
    public static class DisposableExtensions
    {
        public static void DisposeIfNotNull(this IDisposable disposable)
        {
            disposable?.Dispose();
        }
    }
}
