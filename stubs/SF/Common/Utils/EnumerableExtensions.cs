// Stand-in for the framework's sequence helpers (SF.Common.Utils.EnumerableExtensions): each item in turn (with its
// place), and a list put in a random order in place.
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

        /// <summary>Runs the action on each item with its place, in order.</summary>
        public static void Each<T>(this IEnumerable<T> source, Action<T, int> action)
        {
            var index = 0;
            foreach (var item in source)
                action(item, index++);
        }

        /// <summary>Puts the list's items in a random order, in place.</summary>
        public static void Shuffle<T>(this IList<T> list, Random random)
        {
            for (var i = list.Count - 1; i > 0; i--)
            {
                var j = random.Next(i + 1);
                (list[i], list[j]) = (list[j], list[i]);
            }
        }
    }
}
