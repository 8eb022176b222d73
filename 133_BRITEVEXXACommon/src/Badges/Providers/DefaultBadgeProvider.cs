/*
 * Sets the badge through a generic badge-count broadcast. The broadcast carries the count and the
 * target component. It is also used as a fallback by the Samsung and Zuk providers.
 * SupportedLaunchers is not overridden, so CheckIfSupported returns false for every launcher.
 */
using Android.Content;
using BRITEVEX.XA.Common.Badges.Util;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class DefaultBadgeProvider : BadgeProviderBase
    {
        private const string IntentAction = "android.intent.action.BADGE_COUNT_UPDATE";

        private const string IntentExtraBadgeCount = "badge_count";
        private const string IntentExtraPackagename = "badge_count_package_name";
        private const string IntentExtraActivityName = "badge_count_class_name";

        /// <summary>
        /// Probes with a bare intent carrying only the action. Resolution depends on the action
        /// alone, not on the extras.
        /// </summary>
        public bool IsSupported
        {
            get
            {
                var intent = new Intent(IntentAction);
                return BroadcastHelper.CanResolveBroadcast(Context, intent);
            }
        }

        public DefaultBadgeProvider(Context context, ComponentName componentName)
            : base(context, componentName)
        {
        }

        /// <summary>
        /// The result is true only when a receiver resolved and the broadcast was sent. Package and
        /// class both come from ComponentName.
        /// </summary>
        public override bool SetBadgeCount(int badgeCount)
        {
            var intent = new Intent(IntentAction);

            intent.PutExtra(IntentExtraBadgeCount, badgeCount);
            intent.PutExtra(IntentExtraPackagename, ComponentName.PackageName);
            intent.PutExtra(IntentExtraActivityName, ComponentName.ClassName);

            return TrySendBroadcast(intent);
        }
    }
}
