// Stand-in for the Monosyne engine's collection helpers.
using System.Collections.Generic;
using System.Linq;

namespace Monosyne.Ext
{
    public static class CollectionExtensions
    {
        /// <summary>The sequence as an array, without a copy when it is one already.</summary>
        public static T[] ToArrayOrSelf<T>(this IEnumerable<T> source) => source as T[] ?? source.ToArray();

        public static List<T> ToListOrSelf<T>(this IEnumerable<T> source) => source as List<T> ?? source.ToList();

        public static bool IsNullOrEmpty<T>(this T[] array) => array == null || array.Length == 0;

        public static bool IsNullOrEmpty<T>(this ICollection<T> collection) => collection == null || collection.Count == 0;

        /// <summary>The value under the key, or the default given when the key is absent.</summary>
        public static TValue GetWithDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue) =>
            dictionary.TryGetValue(key, out var value) ? value : defaultValue;
    }
}
