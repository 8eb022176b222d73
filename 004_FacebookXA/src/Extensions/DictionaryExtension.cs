/*
 * Copies a read-only string dictionary into a new Android Bundle as string entries; an empty
 * dictionary gives an empty bundle.
 */
using System.Collections.Generic;
using Android.OS;

namespace Facebook.XA.Extensions
{
    internal static class DictionaryExtension
    {
        public static Bundle ToBundle(this IReadOnlyDictionary<string, string> @this)
        {
            var bundle = new Bundle();

            foreach (var pair in @this)
            {
                bundle.PutString(pair.Key, pair.Value);
            }

            return bundle;
        }
    }
}
