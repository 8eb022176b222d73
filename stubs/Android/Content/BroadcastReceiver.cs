// Stand-in for Android.Content.BroadcastReceiver and the [BroadcastReceiver] attribute that declares one in the app's
// manifest.
using System;

namespace Android.Content
{
    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Permission { get; set; }
    }
}
