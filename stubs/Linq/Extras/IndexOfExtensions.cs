// Stand-in for the Linq.Extras library's position helpers: the place of the first item equal to a value, or matching a
// predicate, in a sequence (the first or, in a list, the last); -1 when there is none.
using System;
using System.Collections.Generic;

namespace Linq.Extras
{
    public static class IndexOfExtensions
    {
        public static int IndexOf<T>(this IEnumerable<T> source, T item) =>
            source.IndexOf(x => EqualityComparer<T>.Default.Equals(x, item));

        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            var index = 0;
            foreach (var x in source)
            {
                if (predicate(x))
                    return index;
                index++;
            }
            return -1;
        }

        /// <summary>The place of the last item matching the predicate; -1 when there is none.</summary>
        public static int LastIndexOf<T>(this IList<T> source, Func<T, bool> predicate)
        {
            for (var index = source.Count - 1; index >= 0; index--)
            {
                if (predicate(source[index]))
                    return index;
            }
            return -1;
        }
    }
}
