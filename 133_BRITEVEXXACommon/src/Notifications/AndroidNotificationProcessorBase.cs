/*
 * Base for notification processors that mirrors the app's notifications-enabled setting into a
 * local settings store. LocalNotificationService reads that store before showing anything. The
 * constructor copies the current value, if one exists, and subscribes to changes. Dispose removes
 * the subscription and then runs the subclass's OnDispose.
 */
using Android.Content;
using Plugin.Settings;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Shared.Notifications;
using XLog;

namespace BRITEVEX.XA.Common.Notifications
{
    public abstract class AndroidNotificationProcessorBase : INotificationProcessor
    {
        protected static readonly Logger Log = LogManager.Default.GetLogger("AndroidNotificationProcessorBase");

        protected readonly Context _context;
        protected readonly IAppSettings _appSettings;

        protected AndroidNotificationProcessorBase(Context context, IAppSettings appSettings)
        {
            _context = context;
            _appSettings = appSettings;

            // An unset setting leaves the stored flag as it was, which LocalNotificationService
            // reads as false when it is absent.
            if (_appSettings.NotificationsEnabled.HasValue)
            {
                ConfigureLocalNotifications(_appSettings.NotificationsEnabled.Value);
            }

            // Subscribing keeps later changes mirrored. Without the unsubscribe in Dispose, the
            // settings object would keep this processor alive.
            _appSettings.NotificationsEnabled.ValueChanged += OnNotificationsEnabledChanged;
        }

        public void Dispose()
        {
            _appSettings.NotificationsEnabled.ValueChanged -= OnNotificationsEnabledChanged;
            // The handler is detached first, so subclass cleanup cannot be interrupted by a
            // settings change.
            this.OnDispose();
        }

        public abstract void ScheduleNotifications(ScheduledNotification[] scheduledNotifications);

        public abstract void CancelNotifications();

        protected abstract void OnDispose();

        private void OnNotificationsEnabledChanged(bool enabled)
        {
            ConfigureLocalNotifications(enabled);
        }

        private void ConfigureLocalNotifications(bool enabled)
        {
            // The key "enabled" in the group "notifications" must match the read in
            // LocalNotificationService.ShowNotification. A mismatch would make it fall back to
            // false and suppress every local notification.
            CrossSettings.Current.AddOrUpdateValue("enabled", enabled, "notifications");
        }
    }
}
