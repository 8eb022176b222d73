// Stand-in for Android.Content.ContentProvider: another app's (or the system's) data behind an authority, which the
// ContentResolver hands inserts and calls to.
using Android.OS;

namespace Android.Content
{
    public abstract partial class ContentProvider : Java.Lang.Object
    {
        public PM.ProviderInfo Info { get; private set; }

        internal void Attach(PM.ProviderInfo info) => Info = info;

        public abstract Android.Net.Uri Insert(Android.Net.Uri uri, ContentValues values);

        /// <summary>A provider-specific method; a provider that defines none returns null.</summary>
        public virtual Bundle Call(string method, string arg, Bundle extras) => null;
    }
}
