// Stand-in for Android's system service registry (what Context.GetSystemService looks names up in): creates the
// service object for a name, once per application context (Context caches it).
using Android.Content;
using Android.Telephony;

namespace Android.App
{
    public static class SystemServices
    {
        public static Java.Lang.Object Create(string name, Context owner)
        {
            switch (name)
            {
                case Context.NotificationService:
                    return new NotificationManager(owner);
                case Context.TelephonyService:
                    return new TelephonyManager();
                case Context.ActivityService:
                    return new ActivityManager();
                default:
                    // Android returns null for a name it has no service for.
                    return null;
            }
        }
    }

    // The system services are Java objects, as GetSystemService returns them.
    public partial class ActivityManager : Java.Lang.Object
    {
    }
}

namespace Android.Content
{
    public partial class TelephonyManager : Java.Lang.Object
    {
    }
}
