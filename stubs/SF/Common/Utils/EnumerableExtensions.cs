// Stand-in for the framework's sequence helpers (SF.Common.Utils.EnumerableExtensions): each item in turn (with its
// place). A list is shuffled by Linq.Extras (XList.Shuffle), which all its callers import.
using System;
using System.Collections.Generic;

namespace SF.Common.Utils
{
    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each item, in order.</summary>
        public static void Each<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        /// <summary>Runs the action on each item with its place, in order, and gives the items back (125/Auctions' info
        /// popup goes on with them).</summary>
        public static IEnumerable<T> Each<T>(this IEnumerable<T> source, Action<T, int> action)
        {
            var items = new List<T>(source);
            for (var index = 0; index < items.Count; index++)
                action(items[index], index);
            return items;
        }
    }
}
