/*
 * Sets the badge by one of two routes: a content provider insert when the provider's authority
 * resolves, otherwise a broadcast. SetBadgeCount picks the route on each call. The two helpers
 * share the same package and activity identifiers taken from ComponentName.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Core.Utils;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class SonyBadgeProvider : BadgeProviderBase
    {
        /// <summary>
        /// The action and the four extras below are used only by the broadcast route.
        /// </summary>
        private const string IntentAction = "com.sonyericsson.home.action.UPDATE_BADGE";

        private const string IntentExtraPackageName = "com.sonyericsson.home.intent.extra.badge.PACKAGE_NAME";
        private const string IntentExtraActivityName = "com.sonyericsson.home.intent.extra.badge.ACTIVITY_NAME";
        private const string IntentExtraMessage = "com.sonyericsson.home.intent.extra.badge.MESSAGE";
        private const string IntentExtraShowMessage = "com.sonyericsson.home.intent.extra.badge.SHOW_MESSAGE";

        /// <summary>
        /// Content URI and columns for the provider route. The authority in the URI matches
        /// SonyHomeProviderName, so the existence check tests the same provider that receives the
        /// insert.
        /// </summary>
        private const string ProviderContentUri = "content://com.sonymobile.home.resourceprovider/badge";
        private const string ProviderColumnsBadgeCount = "badge_count";
        private const string ProviderColumnsPackageName = "package_name";
        private const string ProviderColumnsActivityName = "activity_name";

        private const string SonyHomeProviderName = "com.sonymobile.home.resourceprovider";

        protected override List<string> SupportedLaunchers => new List<string>
        {
            "com.sonyericsson.home",
            "com.sonymobile.home"
        };

        public SonyBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
        }

        /// <summary>
        /// The provider is checked on every call and preferred when present. The broadcast route is
        /// used only when resolution returns null.
        /// </summary>
        public override bool SetBadgeCount(int badgeCount)
        {
            if (SonyBadgeContentProviderExists())
                return ExecuteBadgeByContentProvider(badgeCount);
            return ExecuteBadgeByBroadcast(badgeCount);
        }

        private bool ExecuteBadgeByBroadcast(int badgeCount)
        {
            var intent = new Intent(IntentAction);

            intent.PutExtra(IntentExtraPackageName, ComponentName.PackageName);
            intent.PutExtra(IntentExtraActivityName, ComponentName.ClassName);
            // The count travels as the message extra. The show flag hides the badge for zero or
            // negative counts, for example 0 gives false and 3 gives true.
            intent.PutExtra(IntentExtraMessage, badgeCount);
            intent.PutExtra(IntentExtraShowMessage, badgeCount > 0);

            return TrySendBroadcast(intent);
        }

        private bool ExecuteBadgeByContentProvider(int badgeCount)
        {
            // Negative counts write nothing, yet the method still reports true.
            if (badgeCount >= 0)
            {
                var contentValues = CreateContentValues(badgeCount);

                // The insert is handed to TaskUtils.Run and uses the application context. Its
                // result is never examined, so true does not confirm that the row was written.
                TaskUtils.Run(() => 
                    Context.ApplicationContext.ContentResolver.Insert(Uri.Parse(ProviderContentUri), contentValues));
            }

            return true;
        }

        private ContentValues CreateContentValues(int badgeCount)
        {
            var values = new ContentValues();

            values.Put(ProviderColumnsBadgeCount, badgeCount);
            values.Put(ProviderColumnsPackageName, ComponentName.PackageName);
            values.Put(ProviderColumnsActivityName, ComponentName.ClassName);

            return values;
        }

        private bool SonyBadgeContentProviderExists()
        {
            // Flags 0 means a plain lookup. A null result means the authority is not installed on
            // the device.
            var resolvedContentProvider = Context.PackageManager.ResolveContentProvider(SonyHomeProviderName, 0);

            var contentProviderExists = resolvedContentProvider != null;

            return contentProviderExists;
        }
    }
}
