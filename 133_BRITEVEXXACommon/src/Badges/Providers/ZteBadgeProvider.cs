/*
 * Sets the badge by calling a launcher content provider method. The target is a single flattened
 * component string. SupportedLaunchers is not overridden, so CheckIfSupported returns false for
 * every launcher.
 */
using Android.Content;
using Android.Net;
using Android.OS;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class ZteBadgeProvider : BadgeProviderBase
    {
        private const string ContentUri = "content://com.android.launcher3.cornermark.unreadbadge";
        private const string AppBadgeCount = "app_badge_count";
        private const string AppBadgeComponentName = "app_badge_component_name";

        public ZteBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
        }

        public override bool SetBadgeCount(int badgeCount)
        {
            // ContentResolver.Call exists only from Honeycomb on. Older devices get false and
            // nothing is sent.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Honeycomb)
            {
                var bundle = new Bundle();

                bundle.PutInt(AppBadgeCount, badgeCount);
                // FlattenToString produces the "package/class" form, which identifies the
                // component in one value.
                bundle.PutString(AppBadgeComponentName, ComponentName.FlattenToString());

                // The provider's reply is ignored, so true only means the call returned without
                // throwing.
                Context.ContentResolver.Call(Uri.Parse(ContentUri), "setAppUnreadCount", null, bundle);

                return true;
            }

            return false;
        }
    }
}
