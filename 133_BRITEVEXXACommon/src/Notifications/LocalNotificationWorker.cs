/*
 * WorkManager job that rebuilds a LocalNotificationMessage from its input data and shows it
 * through LocalNotificationService. The data keys are the ones written by
 * AndroidWorkManagerNotificationsProcessor.
 */
using System;
using Android.Content;
using AndroidX.Work;
using BRITEVEX.Shared.Notifications;
using Worker = AndroidX.Work.Worker;

namespace BRITEVEX.XA.Common.Notifications
{
    public class LocalNotificationWorker : Worker
    {
        /// <summary>
        /// JNI handle constructor required when the Java runtime creates the managed peer.
        /// </summary>
        public LocalNotificationWorker(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public LocalNotificationWorker(Context context, WorkerParameters workerParams) : base(context, workerParams)
        {
        }

        public override ListenableWorker.Result DoWork()
        {
            SendNotification();
            // Reports success even when ShowNotification declined because notifications are
            // disabled, so the work is not retried.
            return Result.InvokeSuccess();
        }

        public void SendNotification()
        {
            var title = InputData.GetString("Title");
            var message = InputData.GetString("Message");
            // A missing type defaults to Gift.
            var messageType = InputData.GetInt("messagetype", (int)NotificationMessageType.Gift);

            LocalNotificationMessage notificationMessage = 
                new LocalNotificationMessage(title, message, messageType, 0);

            LocalNotificationService.Instance.ShowNotification(ApplicationContext, notificationMessage);
        }
    }
}
