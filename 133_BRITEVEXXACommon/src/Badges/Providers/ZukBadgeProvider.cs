/*
 * Sets the badge through a launcher content provider on Honeycomb and later. Older devices fall
 * back to the default broadcast provider.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Android.OS;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class ZukBadgeProvider : BadgeProviderBase
    {
        private const string ContentUri = "content://com.android.badge/badge";
        private const string AppBadgeCount = "app_badge_count";
        /// <summary>
        /// Non-null only below Honeycomb. Whether it is null is the sole switch between the two
        /// routes in SetBadgeCount.
        /// </summary>
        private readonly DefaultBadgeProvider _defaultBadgeProvider;

        protected override List<string> SupportedLaunchers => new List<string>
        {
            "com.zui.launcher"
        };

        /// <summary>
        /// Before Honeycomb, which has no ContentResolver.Call, the default broadcast provider
        /// handles every update.
        /// </summary>
        public ZukBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.Honeycomb)
                _defaultBadgeProvider = new DefaultBadgeProvider(context, componentName);
        }

        public override bool SetBadgeCount(int badgeCount)
        {
            // Null delegate means Honeycomb or later. Only the count is sent, with no package or
            // class, and true is returned once Call completes.
            if (_defaultBadgeProvider == null)
            {
                var bundle = new Bundle();
                bundle.PutInt(AppBadgeCount, badgeCount);

                Context.ContentResolver.Call(Uri.Parse(ContentUri), "setAppBadgeCount", null, bundle);

                return true;
            }

            // Pre-Honeycomb path. It returns the broadcast result, which is false when the default
            // action does not resolve.
            return _defaultBadgeProvider.SetBadgeCount(badgeCount);
        }
    }
}
