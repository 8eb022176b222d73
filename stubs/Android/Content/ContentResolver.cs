// Stand-in for Android.Content.ContentResolver (declared in Context.cs): the app's way to the device's content providers.
using Android.OS;

namespace Android.Content
{
    /// <summary>
    /// Reaches the device's content providers by the URI's authority (a launcher's badge provider, the system
    /// settings). As on Android, a URI whose authority no installed provider serves is an error.
    /// </summary>
    public partial class ContentResolver : Java.Lang.Object
    {
        public virtual Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values) =>
            Acquire(url, "Unknown URL ").Insert(url, values);

        public virtual Bundle Call(Android.Net.Uri uri, string method, string arg, Bundle extras) =>
            Acquire(uri, "Unknown URI ").Call(method, arg, extras);

        private static ContentProvider Acquire(Android.Net.Uri uri, string error)
        {
            var text = uri?.ToString() ?? throw new System.ArgumentNullException(nameof(uri));
            var scheme = text.IndexOf("://", System.StringComparison.Ordinal);
            var authority = scheme < 0 ? null : text.Substring(scheme + 3).Split('/', '?', '#')[0];
            var device = PM.Device.Current;
            lock (device.Lock)
            {
                if (authority != null && text.StartsWith("content://", System.StringComparison.Ordinal) &&
                    device.Providers.TryGetValue(authority, out var provider))
                    return provider.Item2;
            }
            throw new Java.Lang.IllegalArgumentException(error + text);
        }
    }
}

