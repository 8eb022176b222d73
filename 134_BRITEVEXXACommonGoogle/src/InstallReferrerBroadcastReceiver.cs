/*
 * Handles the Play Store install-referrer broadcast. It first forwards the intent to the AdWords
 * InstallReceiver and logs any error without rethrowing. It then saves the "referrer" extra
 * through InstallReferrerUtil, where GooglePlatformEventStreaming later reads and removes it. The
 * attributes register the receiver as exported and accept only senders holding INSTALL_PACKAGES.
 */
namespace BRITEVEX.XA.Common.Google
{
	using global::Android.App;
	using global::Android.Content;
	using global::Android.OS;
	using System;
	using global::Android.Util;
	using Com.Google.Ads.Conversiontracking;

	[BroadcastReceiver(Exported = true, Name ="sm.android.InstallReferrerBroadcastReceiver", Permission = "android.permission.INSTALL_PACKAGES" )]
	[IntentFilter(new String[] { "com.android.vending.INSTALL_REFERRER" })]
	public class InstallReferrerBroadcastReceiver : BroadcastReceiver
	{
        private const string TAG = "Slotomania";

		public override void OnReceive(Context context, Intent intent)
		{
			Log.Info(TAG, "Received install referrer broadcast.");

			try
			{
				Log.Info(TAG, "Trying to process install referrer by Google AdWords.");
				new InstallReceiver().OnReceive(context, intent);
				Log.Info(TAG, "Process install referrer by Google AdWords completed.");
			}
			catch (Exception e)
			{
				Log.Error(TAG, "Process install referrer by Google AdWords failed. --> " + e.ToString());
			}

			// The referrer is saved even if AdWords forwarding failed; a broadcast without the
			// extra saves nothing.
			if (intent.Extras != null && intent.Extras.ContainsKey("referrer"))
			{
				InstallReferrerUtil.Save(context, intent.Extras.GetString("referrer"));
			}
		}
	}
}
