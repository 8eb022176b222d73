// Stand-in for Android.Provider.Settings.Secure: the device's secure settings, read through the ContentResolver
// from the system settings provider (authority "settings"), as Android does.
using Android.Content;
using Android.OS;

namespace Android.Provider
{
    public sealed partial class Settings : Java.Lang.Object
    {
        public sealed partial class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";

            public static readonly Android.Net.Uri ContentUri = Android.Net.Uri.Parse("content://settings/secure");

            public static string GetString(ContentResolver resolver, string name) =>
                resolver.Call(ContentUri, "GET_secure", name, null)?.GetString("value");

            public static bool PutString(ContentResolver resolver, string name, string value)
            {
                var extras = new Bundle();
                extras.PutString("value", value);
                resolver.Call(ContentUri, "PUT_secure", name, extras);
                return true;
            }
        }
    }
}
