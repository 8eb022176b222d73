/*
 * Sets the badge count by inserting a row with a tag and a count into the Nova launcher's
 * unread-count content provider.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Net;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class NovaBadgeProvider : BadgeProviderBase
    {
        private const string ContentUri = "content://com.teslacoilsw.notifier/unread_count";
        private const string Count = "count";
        private const string Tag = "tag";

        protected override List<string> SupportedLaunchers => new List<string>
        {
            "com.teslacoilsw.launcher"
        };

        public NovaBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
        }

        public override bool SetBadgeCount(int badgeCount)
        {
            var values = new ContentValues();
            // The tag is the package and the class name joined by "/".
            values.Put(Tag, ComponentName.PackageName + "/" + ComponentName.ClassName);
            values.Put(Count, badgeCount);

            Context.ContentResolver.Insert(Uri.Parse(ContentUri), values);

            // Returns true whenever Insert returns; the returned Uri is not looked at.
            return true;
        }
    }
}
