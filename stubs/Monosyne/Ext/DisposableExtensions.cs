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

        /// <summary>Disposes the object when it is disposable (a view known by an interface of its own).</summary>
        public static void DisposeIfNotNull(this object obj)
        {
            (obj as IDisposable)?.Dispose();
        }

        /// <summary>Disposes each item, in order; nothing when there is no collection yet.</summary>
        public static void DisposeAll(this System.Collections.Generic.IEnumerable<IDisposable> disposables)
        {
            if (disposables == null)
                return;
            foreach (var disposable in disposables)
                disposable?.Dispose();
        }
    }
}
