/*
 * Sets the badge by calling a launcher content provider method with a bundle. The bundle holds the
 * package, class and count.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Net;
using Android.OS;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class HuaweiBadgeProvider : BadgeProviderBase
    {
        private const string ContentUri = "content://com.huawei.android.launcher.settings/badge/";
        private const string Package = "package";
        private const string Class = "class";
        private const string BadgeNumber = "badgenumber";

        protected override List<string> SupportedLaunchers => new List<string>
        {
            "com.huawei.android.launcher"
        };

        public HuaweiBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
        }

        public override bool SetBadgeCount(int badgeCount)
        {
            var extras = new Bundle();

            // The package comes from the Context, while the class comes from ComponentName.
            extras.PutString(Package, Context.PackageName);
            extras.PutString(Class, ComponentName.ClassName);
            extras.PutInt(BadgeNumber, badgeCount);

            // The provider's return bundle is ignored. Reaching the return means true, and any
            // exception from Call propagates to the caller.
            Context.ContentResolver.Call(Uri.Parse(ContentUri), "change_badge", null, extras);

            return true;
        }
    }
}
