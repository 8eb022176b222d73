/*
 * Creates the default notification channel once per process on Android O and later. It is used
 * with DefaultChannelId, which LocalNotificationService passes to its builder.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;

namespace BRITEVEX.XA.Common.Notifications
{
    public class NotificationChannelProvider
    {
		private static NotificationChannelProvider instance;
		public static NotificationChannelProvider Instance => instance ?? (instance = new NotificationChannelProvider());

        public const string DefaultChannelId = "slotomania_default_notification_channel";
		private const string DefaultChannelName = "Slotomania";
		private const string DefaultChannelDescription = "Slotomania updates";

		/// <summary>
		/// Per-instance flag, and the instance is a singleton, so creation is attempted at most
		/// once per process.
		/// </summary>
		private bool _isChannelCreated;

        protected NotificationChannelProvider()
        {
            _isChannelCreated = false;
        }

		public void CreateDefaultNotificationChannelIfNeeded(Context context)
        {
            // Channels exist only from API 26 (O), so earlier versions return without doing
            // anything.
            if (_isChannelCreated || Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                return;
            }

            // Set before creating, so a failed creation is not retried on later calls.
            _isChannelCreated = true;

		    Java.Lang.String name = new Java.Lang.String(DefaultChannelName);
			var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
			var mChannel = new NotificationChannel(DefaultChannelId, name, NotificationImportance.High) { Description = DefaultChannelDescription };
			mChannel.EnableLights(true);
			mChannel.EnableVibration(true);
			mChannel.LightColor = (int)Color.Red;
			// The pattern alternates wait and vibrate durations in milliseconds, starting with a
			// wait.
			mChannel.SetVibrationPattern(new long[] { 100, 200, 300, 400, 500, 400, 300, 200, 400 });
			notificationManager.CreateNotificationChannel(mChannel);
		}
	}
}
