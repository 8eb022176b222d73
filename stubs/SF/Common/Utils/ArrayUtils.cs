// Stand-in for the framework's array helpers (SF.Common.Utils.ArrayUtils).
using System;

namespace SF.Common.Utils
{
    public static class ArrayUtils
    {
        private static readonly Random Random = new Random();

        /// <summary>Puts the items in a random order, in place.</summary>
        public static void Shuffle<T>(T[] items)
        {
            lock (Random)
            {
                for (var i = items.Length - 1; i > 0; i--)
                {
                    var j = Random.Next(i + 1);
                    var item = items[i];
                    items[i] = items[j];
                    items[j] = item;
                }
            }
        }
    }
}
