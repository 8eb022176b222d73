/*
 * Checks whether at least one broadcast receiver on the device matches an intent. It returns false
 * when the query yields null or an empty list.
 */
using Android.Content;
using Android.Content.PM;

namespace BRITEVEX.XA.Common.Badges.Util
{
	public class BroadcastHelper
	{
		public static bool CanResolveBroadcast(Context context, Intent intent)
		{
			var packageManager = context.PackageManager;
			var broadcastReceivers = packageManager.QueryBroadcastReceivers(intent, PackageInfoFlags.Receivers);
			return broadcastReceivers != null && broadcastReceivers.Count > 0;
		}
	}
}
