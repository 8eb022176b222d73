/*
 * Shows a local notification built from a LocalNotificationMessage. Nothing is posted while the
 * stored notifications flag is false. Otherwise it makes sure the default channel exists, then
 * builds the notification with a custom layout and an intent to the app's launch activity, and
 * posts it under one fixed id.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Plugin.Settings;
using BRITEVEX.Shared.Notifications;
using Debug = System.Diagnostics.Debug;

namespace BRITEVEX.XA.Common.Notifications
{
    public class LocalNotificationService
    {
        private static LocalNotificationService instance;
        /// <summary>
        /// Created lazily on first access and then reused. The protected constructor leaves
        /// Instance, or a subclass, as the way to get one.
        /// </summary>
        public static LocalNotificationService Instance => instance ?? (instance = new LocalNotificationService());

        protected LocalNotificationService()
        {
            
        }

        public bool ShowNotification(Context context, LocalNotificationMessage message)
        {
            // Reads the flag written by AndroidNotificationProcessorBase. It defaults to false, so
            // nothing is shown until that flag has been stored as true.
            if (!Plugin.Settings.CrossSettings.Current.GetValueOrDefault("enabled", false, "notifications"))
            {
                Log.Debug("Slotomania", "notifications disabled, returning");
                return false;
            }

            // On API 26 and later the builder's channel id must already exist, so the channel is
            // created before building.
            NotificationChannelProvider.Instance.CreateDefaultNotificationChannelIfNeeded(context);

            var notification = CreateNotification(context, message);

            var notificationManager = (NotificationManager) context.GetSystemService(Context.NotificationService);
            // The id is the same for every call, so a new local notification replaces the one
            // already shown.
            notificationManager.Notify((int) NotificationIdMessages.Local, notification);

            return true;
        }

        private static Notification CreateNotification(Context context, LocalNotificationMessage message)
        {
            var uiIntent = CreateIntent(context, message);

            //With devices with SDK 21+, such as Nexus Player, the notification icon does not support
            //  full color icons. For this reason, we need to check to make sure the device's SDK is >=
            //  LOLLIPOP, and then select the appropriate small icon to display in the status bar. 
            string iconId = Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop ? "icon_white" : "icon";
            // GetIdentifier returns 0 when no drawable has that name, and the icon name is looked
            // up by string at runtime.
            var smallIconId = context.Resources.GetIdentifier(iconId, "drawable", context.PackageName);

            var builder = new AndroidX.Core.App.NotificationCompat.Builder(context, NotificationChannelProvider.DefaultChannelId);

            builder.SetDefaults((int)(NotificationDefaults.Sound | NotificationDefaults.Vibrate));
            builder.SetPriority((int)NotificationPriority.High);
            builder.SetSmallIcon(smallIconId);

            builder.SetTicker(message.Title);
            builder.SetContentTitle(message.Title);
            builder.SetContentText(message.Message);
            builder.SetAutoCancel(true);

            var notification = builder.Build();

            // The content intent and custom view are assigned to the built Notification, after
            // Build.
            SetNotificationContent(context, message, uiIntent, notification);

            return notification;
        }

        private static Intent CreateIntent(Context context, LocalNotificationMessage message)
        {
            var uiIntent = new Intent();
            // Targets the package's launch activity class.
            uiIntent.SetClassName(context, NotificationConstants.GetNotificationIntentClass(context));
            // Carries the message fields plus two markers that tell the opened activity this came
            // from a local notification.
            uiIntent.PutExtras(message.ToBundle());

            uiIntent.PutExtra("OPENED_FROM_NTF", true);
            uiIntent.PutExtra("NOTIFICATION_TYPE", "LOCAL");

            return uiIntent;
        }

        private static void SetNotificationContent(Context context, LocalNotificationMessage message, Intent uiIntent, Notification notification)
        {
            // Request code 0 and CancelCurrent replace any earlier matching pending intent, so its
            // extras always reflect this message.
            var pendingIntent = PendingIntent.GetActivity(context, 0, uiIntent, PendingIntentFlags.CancelCurrent | PendingIntentFlags.Immutable);
            notification.ContentIntent = pendingIntent;

            // The layout and view ids are resolved by name from the app package at runtime.
            var remoteViews = new RemoteViews(context.PackageName, context.Resources.GetIdentifier("custom_notification", "layout", context.PackageName));
            remoteViews.SetTextViewText(context.Resources.GetIdentifier("title", "id", context.PackageName), message.Title);
            remoteViews.SetTextViewText(context.Resources.GetIdentifier("message", "id", context.PackageName), message.Message);

            notification.ContentView = remoteViews;
        }
    }
}
