// Stand-in for the Monosyne engine's sequence helpers (Monosyne.Ext.EnumerableExt), which 041 imports statically: the
// emptiness check of a list, the first match of a sequence that may be null, and the first element of a sequence.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Monosyne.Ext
{
    public static class EnumerableExt
    {
        /// <summary>Whether the list is null or has no items.</summary>
        public static bool IsNullOrEmpty<T>(this System.Collections.Generic.IList<T> list) => list == null || list.Count == 0;

        /// <summary>The first item matching the predicate; default when there is none or the sequence is null.</summary>
        public static T SafeGetFirstOrDefault<T>(this IEnumerable<T> source, Func<T, bool> predicate) =>
            source == null ? default(T) : source.FirstOrDefault(predicate);

        /// <summary>The sequence's first element, if it has one (false for a null or empty sequence).</summary>
        public static bool TryGetFirstElement<T>(this IEnumerable<T> source, out T first)
        {
            if (source != null)
            {
                foreach (var item in source)
                {
                    first = item;
                    return true;
                }
            }
            first = default(T);
            return false;
        }
    }
}
