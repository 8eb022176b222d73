// Stand-in for the framework's sequence helpers (SF.Common.Utils.EnumerableExtensions).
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
    }
}
