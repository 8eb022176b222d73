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

        /// <summary>Disposes each item, in order.</summary>
        public static void DisposeAll(this System.Collections.Generic.IEnumerable<IDisposable> disposables)
        {
            foreach (var disposable in disposables)
                disposable?.Dispose();
        }
    }
}
