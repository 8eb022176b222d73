/*
 * Sets the badge through a launcher broadcast carrying package, class and notification count. The
 * result reflects whether a receiver resolved.
 */
using System.Collections.Generic;
using Android.Content;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class VivoBadgeProvider : BadgeProviderBase
    {
        private const string IntentAction = "launcher.action.CHANGE_APPLICATION_NOTIFICATION_NUM";

        /// <summary>
        /// These extra keys are public constants, so other code can reference the same names.
        /// </summary>
        public const string PackageName = "packageName";
        public const string ClassName = "className";
        public const string NotificationNum = "notificationNum";

        protected override List<string> SupportedLaunchers => new List<string>
        {
            "com.vivo.launcher"
        };

        public VivoBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
        }

        public override bool SetBadgeCount(int badgeCount)
        {
            var intent = new Intent(IntentAction);

            // The package comes from the Context, while the class comes from ComponentName.
            intent.PutExtra(PackageName, Context.PackageName);
            intent.PutExtra(ClassName, ComponentName.ClassName);
            intent.PutExtra(NotificationNum, badgeCount);

            return TrySendBroadcast(intent);
        }
    }
}
