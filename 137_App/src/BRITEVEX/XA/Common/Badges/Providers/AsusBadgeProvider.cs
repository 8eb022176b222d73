/*
 * Sets the app icon's badge count on the launcher package listed in SupportedLaunchers by
 * broadcasting a badge-count-update intent that carries the count together with the package and
 * activity class of the base's ComponentName; SetBadgeCount returns what TrySendBroadcast reports.
 */
using System.Collections.Generic;
using Android.Content;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class AsusBadgeProvider : BadgeProviderBase
    {
        private const string IntentAction = "android.intent.action.BADGE_COUNT_UPDATE";
        private const string IntentExtraBadgeCount = "badge_count";
        private const string IntentExtraPackagename = "badge_count_package_name";
        private const string IntentExtraActivityName = "badge_count_class_name";
        private const string IntentExtraVipCount = "badge_vip_count";

        protected override List<string> SupportedLaunchers => new List<string>
        {
            "com.asus.launcher"
        };

        public AsusBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
        }

        public override bool SetBadgeCount(int badgeCount)
        {
            var intent = new Intent(IntentAction);
            intent.PutExtra(IntentExtraBadgeCount, badgeCount);
            intent.PutExtra(IntentExtraPackagename, ComponentName.PackageName);
            intent.PutExtra(IntentExtraActivityName, ComponentName.ClassName);
            // The VIP count extra is always sent as 0, so this provider only ever sets the
            // ordinary count.
            intent.PutExtra(IntentExtraVipCount, 0);

            return TrySendBroadcast(intent);
        }
    }
}
