// Stand-in for the Linq.Extras library's sequence helpers.
using System.Collections.Generic;
using System.Linq;

namespace Linq.Extras
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The items as a set, compared with the comparer (the default one when null). The comparer is taken as params,
        /// so that where System.Linq's ToHashSet is in scope too, that one is chosen.
        /// </summary>
        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> source, params IEqualityComparer<T>[] comparer) =>
            new HashSet<T>(source, comparer.Length > 0 ? comparer[0] : null);

        /// <summary>The items in an array of the length given (the sequence's count, known to the caller).</summary>
        public static T[] ToArray<T>(this IEnumerable<T> source, int count)
        {
            var items = new T[count];
            var index = 0;
            foreach (var item in source)
                items[index++] = item;
            return items;
        }

        /// <summary>The items in a queue, first first.</summary>
        public static Queue<T> ToQueue<T>(this IEnumerable<T> source) => new Queue<T>(source);

        /// <summary>The first item that matches, or the default given when none does.</summary>
        public static T XFirstOrDefault<T>(this IEnumerable<T> source, System.Func<T, bool> predicate, T defaultValue)
        {
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    return item;
                }
            }
            return defaultValue;
        }
    }
}
