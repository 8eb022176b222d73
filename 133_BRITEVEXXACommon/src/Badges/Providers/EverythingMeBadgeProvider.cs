/*
 * Sets the badge by inserting a row into a launcher content provider. The row is keyed by package
 * and activity name.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Net;

namespace BRITEVEX.XA.Common.Badges.Providers
{
    public class EverythingMeBadgeProvider : BadgeProviderBase
    {
        private const string ContentUri = "content://me.everything.badger/apps";
        private const string ColumnPackageName = "package_name";
        private const string ColumnActivityName = "activity_name";
        private const string ColumnCount = "count";

        protected override List<string> SupportedLaunchers => new List<string>
        {
            "me.everything.launcher"
        };

        public EverythingMeBadgeProvider(Context context, ComponentName componentName) : base(context, componentName)
        {
        }

        /// <summary>
        /// Both identifying columns come from ComponentName.
        /// </summary>
        public override bool SetBadgeCount(int badgeCount)
        {
            var values = new ContentValues();

            values.Put(ColumnPackageName, ComponentName.PackageName);
            values.Put(ColumnActivityName, ComponentName.ClassName);
            values.Put(ColumnCount, badgeCount);

            // The Insert result is not examined, and the method reports true whenever the call
            // returns without throwing.
            Context.ContentResolver.Insert(Uri.Parse(ContentUri), values);

            return true;
        }
    }
}
