/*
 * Turns a Facebook App Link bundle into string parameters and reads its target URL from an intent.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace BRITEVEX.XA.Common.Utils
{
    /// <summary>
    /// Reads Facebook App Link data: the "al_applink_data" extra is a bundle whose entries, among them
    /// "target_url", become launch parameters.
    /// </summary>
    public class FacebookParamsFiller : IParamsFiller
    {
        public const string AppLinkDataKey = "al_applink_data";
        public const string TargetUrlKey = "target_url";

        public bool Fill(string key, object value, Dictionary<string, string> dict)
        {
            // Returning false tells the caller this pair was not handled: the key is another one,
            // or the value is not a Bundle.
            if (key != AppLinkDataKey || !(value is Bundle appLinkData))
                return false;

            foreach (var name in appLinkData.KeySet())
            {
                var entry = appLinkData.Get(name);
                // Null values are skipped, and keys already present keep their values.
                if (entry != null && !dict.ContainsKey(name))
                    dict.Add(name, entry.ToString());
            }
            return true;
        }

        public bool TryGetTargetUrl(Intent intent, out string targetUrl)
        {
            // A null intent yields null, as do missing extras, a missing bundle or a missing key;
            // null, like an empty string, makes the method return false.
            targetUrl = intent?.Extras?.GetBundle(AppLinkDataKey)?.GetString(TargetUrlKey);
            return !string.IsNullOrEmpty(targetUrl);
        }
    }
}
