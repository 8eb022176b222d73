/*
 * Sets the app icon's badge count on the launcher package listed in SupportedLaunchers by
 * broadcasting its counter-changed intent with the package, count and class name of the base's
 * ComponentName; SetBadgeCount returns whatever TrySendBroadcast reports.
 */
using System.Collections.Generic;
using Android.Content;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class ApexBadgeProvider : BadgeProviderBase
    {
        public const string IntentUpdateCounter = "com.anddoes.launcher.COUNTER_CHANGED";
        public const string PackageName = "package";
        public const string Count = "count";
        public const string ClassName = "class";

        /// <summary>
        /// The property builds a new list on every read.
        /// </summary>
        protected override List<string> SupportedLaunchers => new List<string>
        {
            "com.anddoes.launcher"
        };

        public ApexBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
        }

        public override bool SetBadgeCount(int badgeCount)
        {
            var intent = new Intent(IntentUpdateCounter);
            intent.PutExtra(PackageName, ComponentName.PackageName);
            intent.PutExtra(Count, badgeCount);
            intent.PutExtra(ClassName, ComponentName.ClassName);

            return TrySendBroadcast(intent);
        }
    }
}
