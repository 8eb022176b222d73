/*
 * Sets the launcher badge count on HTC launchers by broadcasting the count twice: once tagged with
 * the flattened component, and once with the package name only.
 */
using System.Collections.Generic;
using Android.Content;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class HtcBadgeProvider : BadgeProviderBase
    {
        public const string IntentSetNotification = "com.htc.launcher.action.SET_NOTIFICATION";
        public const string IntentUpdateShortcut = "com.htc.launcher.action.UPDATE_SHORTCUT";
        public const string ExtraComponent = "com.htc.launcher.extra.COMPONENT";
        public const string ExtraCount = "com.htc.launcher.extra.COUNT";
        public const string PackageName = "packagename";
        public const string Count = "count";

        protected override List<string> SupportedLaunchers => new List<string>
        {
            "com.htc.launcher"
        };

        public HtcBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
        }

        /// <summary>Older and newer Sense versions listen to different actions; either one reaching the launcher is enough.</summary>
        public override bool SetBadgeCount(int badgeCount)
        {
            var notification = new Intent(IntentSetNotification);
            // FlattenToString gives the "package/class" form of the component.
            notification.PutExtra(ExtraComponent, ComponentName.FlattenToString());
            notification.PutExtra(ExtraCount, badgeCount);

            var shortcut = new Intent(IntentUpdateShortcut);
            // This intent identifies the app by package only and uses its own extra keys.
            shortcut.PutExtra(PackageName, ComponentName.PackageName);
            shortcut.PutExtra(Count, badgeCount);

            // Both broadcasts go out before the results are combined. Writing TrySendBroadcast(a)
            // || TrySendBroadcast(b) would skip the second broadcast whenever the first succeeds.
            var sentNotification = TrySendBroadcast(notification);
            var sentShortcut = TrySendBroadcast(shortcut);
            return sentNotification || sentShortcut;
        }
    }
}
