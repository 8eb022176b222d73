/*
 * Badge provider for ADW launchers. It sends the count in an "org.adw.launcher.counter.SEND"
 * broadcast that names the app's launch component by package and class.
 */
using System.Collections.Generic;
using Android.Content;

namespace BRITEVEX.XA.Common.Badges.Providers
{
	public class AdwBadgeProvider : BadgeProviderBase
	{
		public const string IntentUpdateCounter = "org.adw.launcher.counter.SEND";
		public const string PackageName = "PNAME";
		public const string ClassName = "CNAME";
		public const string Count = "COUNT";

		/// <summary>
		/// Builds a new list on each access. The base class presumably compares the home package
		/// against these two names.
		/// </summary>
		protected override List<string> SupportedLaunchers => new List<string>
		{
			"org.adw.launcher",
			"org.adwfreak.launcher"
		};

		public AdwBadgeProvider(Context context, ComponentName componentName)
			: base(context, componentName)
		{
		}

		public override bool SetBadgeCount(int badgeCount)
		{
			var intent = new Intent(IntentUpdateCounter);
			intent.PutExtra(PackageName, ComponentName.PackageName);
			intent.PutExtra(ClassName, ComponentName.ClassName);
			intent.PutExtra(Count, badgeCount);

			// The result depends entirely on the base class's TrySendBroadcast.
			return TrySendBroadcast(intent);
		}
	}
}
