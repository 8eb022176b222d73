/*
 * Delegates to DefaultBadgeProvider, but only on Lollipop or later.
 */
using System.Collections.Generic;
using Android.Content;
using Android.OS;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class SamsungBadgeProvider : BadgeProviderBase
    {
        /// <summary>
        /// Stays null below Lollipop, which makes SetBadgeCount report false there.
        /// </summary>
        private readonly DefaultBadgeProvider _defaultBadgeProvider;

        protected override List<string> SupportedLaunchers => new List<string>
        {
            "com.sec.android.app.launcher",
            "com.sec.android.app.twlauncher"
        };

        public SamsungBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                _defaultBadgeProvider = new DefaultBadgeProvider(context, componentName);
        }

        public override bool SetBadgeCount(int badgeCount)
        {
            // Short-circuits to false when there is no delegate or the default action does not
            // resolve. Otherwise it returns the delegate's broadcast result.
            return _defaultBadgeProvider != null && _defaultBadgeProvider.IsSupported &&
                   _defaultBadgeProvider.SetBadgeCount(badgeCount);
        }
    }
}
