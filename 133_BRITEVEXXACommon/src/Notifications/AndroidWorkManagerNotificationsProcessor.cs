/*
 * Schedules local notifications as delayed one-time WorkManager jobs grouped under one unique work
 * name. Each job carries title, message and type as input data. When a job runs,
 * LocalNotificationWorker shows the notification through LocalNotificationService. Scheduling
 * cancels the existing group first, and cancelling targets the same name.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using AndroidX.Work;
using Java.Lang;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Shared.Notifications;

namespace BRITEVEX.XA.Common.Notifications
{
    public class AndroidWorkManagerNotificationsProcessor : AndroidNotificationProcessorBase
    {
        /// <summary>
        /// ScheduleNotifications and CancelNotifications must share this name so a new schedule can
        /// replace or remove earlier work.
        /// </summary>
        private const string WorkName = "LocalNotifications";
        /// <summary>
        /// Entries beyond this count are dropped.
        /// </summary>
        private const int MaxScheduledLocalNotificationsQuantity = 4;

        public AndroidWorkManagerNotificationsProcessor(Context context, IAppSettings appSettings) : base(context,
            appSettings)
        {
        }

        public override void ScheduleNotifications(ScheduledNotification[] scheduledNotifications)
        {
            int length = scheduledNotifications.Length;
            // An empty array returns before cancelling, so any earlier schedule stays in place.
            if (length == 0)
            {
                return;
            }

            CancelNotifications();

            //Get MaxScheduledLocalNotificationsQuantity scheduled messages
            List<OneTimeWorkRequest> workRequestList = new List<OneTimeWorkRequest>();
            // Takes the first entries in array order. For example, 6 entries schedule indices 0 to
            // 3 and drop 4 and 5.
            for (int i = 0; i < System.Math.Min(length, MaxScheduledLocalNotificationsQuantity); i++)
            {
                try
                {
                    OneTimeWorkRequest timeWorkRequest = BuildNotification(scheduledNotifications[i]);
                    workRequestList.Add(timeWorkRequest);
                }
                catch (System.Exception e)
                {
                    // A failing entry is logged and skipped, and the remaining entries are still
                    // scheduled.
                    Log.Error("Failed to build notification", e);
                }
            }

            // Earlier work has already been cancelled here, so when every build fails nothing
            // remains scheduled.
            if (workRequestList.Count == 0)
            {
                Log.Warn("Nothing to schedule");
                return;
            }

            try
            {
                WorkManager workManager = WorkManager.Instance;
                // The list starts one unique chain. Replace discards any pending work under the
                // same name.
                workManager.BeginUniqueWork(WorkName, ExistingWorkPolicy.Replace, workRequestList).Enqueue();
            }
            catch (System.Exception e)
            {
                Log.Error("Failed to schedule notifications", e);
            }
        }

        private OneTimeWorkRequest BuildNotification(ScheduledNotification scheduledNotification)
        {
            var notificationMessage = scheduledNotification.Message;

            // The delay is measured from local now. A time already past gives a negative
            // difference, which is passed on unchanged.
            TimeSpan diff = scheduledNotification.Time - DateTime.Now;
            // Only a difference within 0.00001 ms of zero becomes 10000 ms. For example, a time 90
            // s ahead gives 90000.
            long ms = (long)(System.Math.Abs(diff.TotalMilliseconds) < 0.00001f ? 10000 : diff.TotalMilliseconds);
              // These keys must match the ones LocalNotificationWorker reads. The message
              // timestamp is not included.
              var data = new Data.Builder()
                .PutString("Title", notificationMessage.Title)
                .PutString("Message", notificationMessage.Message)
                .PutInt("messagetype", notificationMessage.MessageType)
                .Build();

            var workRequest = new OneTimeWorkRequest.Builder(Class.FromType(typeof(LocalNotificationWorker)))
                .SetInitialDelay(ms, Java.Util.Concurrent.TimeUnit.Milliseconds)
                .SetInputData(data);

            return workRequest.Build() as OneTimeWorkRequest;
        }

        public override void CancelNotifications()
        {
            try
            {
                WorkManager workManager = WorkManager.Instance;
                workManager.CancelUniqueWork(WorkName);
            }
            catch (System.Exception e)
            {
                Log.Error("Failed to cancel notifications", e);
            }
        }

        protected override void OnDispose()
        {
        }
    }
}
