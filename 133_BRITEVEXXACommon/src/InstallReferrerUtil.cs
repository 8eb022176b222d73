/*
 * Stores an install referrer string in a named settings store and hands it out once. A referrer
 * taken from a link's query or passed directly is URL-decoded and saved, replacing any earlier
 * value. GetAndRemove returns the saved value and deletes it, so a second call returns null.
 */
using Android.Content;
using Core.Http;
using Plugin.Settings;

namespace BRITEVEX.XA.Common
{
    public class InstallReferrerUtil
    {
        const string SharedPreferencesKey = "InstallReferrerSharedPreferencesKey";
        const string ReferrerKey = "ReferrerKey";

        public static void SaveFromDataString(Context context, string link)
        {
            var parameters = UriUtil.ParseQueryString(link);
            // A link without a "referrer" parameter leaves referrer null, which Save then ignores.
            parameters.TryGetValue("referrer", out var referrer);
            Save(context, referrer);
        }

        public static void Save(Context context, string referrer)
        {
            // Null or empty values are not saved, so they never overwrite an earlier referrer.
            if (!string.IsNullOrEmpty(referrer))
            {
                CrossSettings.Current.AddOrUpdateValue(ReferrerKey, UriUtil.Decode(referrer), SharedPreferencesKey);
            }
        }

        public static string GetAndRemove(Context context)
        {
            string referrer = CrossSettings.Current.GetValueOrDefault(ReferrerKey, null, SharedPreferencesKey);
            // Reading before removing is what makes the value one-shot; null is returned when
            // nothing was saved.
            if (CrossSettings.Current.Contains(ReferrerKey, SharedPreferencesKey))
            {
                CrossSettings.Current.Remove(ReferrerKey, SharedPreferencesKey);
            }

            return referrer;
        }
    }
}
