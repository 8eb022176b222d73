// Stand-in for the Linq.Extras library's list helpers: a list shuffled in place.
using System;
using System.Collections.Generic;

namespace Linq.Extras
{
    public static class XList
    {
        /// <summary>Puts the list's items in a random order (Fisher-Yates), drawing from the random source given.</summary>
        public static void Shuffle<T>(this List<T> list, Random random) => ShuffleItems(list, random);

        /// <summary>The same for an array.</summary>
        public static void Shuffle<T>(this T[] array, Random random) => ShuffleItems(array, random);

        private static void ShuffleItems<T>(IList<T> list, Random random)
        {
            for (var n = list.Count - 1; n > 0; n--)
            {
                var k = random.Next(n + 1);
                var value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }
    }
}
