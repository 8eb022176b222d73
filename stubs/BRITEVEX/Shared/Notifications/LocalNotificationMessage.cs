// Stand-in for the maker's BRITEVEX.Shared.Notifications contracts (not in the tree): the local notification
// message, its types and ids, a notification scheduled for a time, and the platform's processor that schedules them.
using System;

namespace BRITEVEX.Shared.Notifications
{
    public partial class LocalNotificationMessage
    {
        public LocalNotificationMessage(string title, string message, int messageType, long timestamp)
        {
            Title = title;
            Message = message;
            MessageType = messageType;
            Timestamp = timestamp;
        }

        public virtual string Title { get; }
        public virtual string Message { get; }
        public virtual int MessageType { get; }
        public virtual long Timestamp { get; }
    }

    /// <summary>The kinds of local reminder; only Gift is named by the code (the numbering is not known).</summary>
    public enum NotificationMessageType
    {
        Gift
    }

    /// <summary>The status-bar ids the app posts under; only Local is named by the code (the number is not known).</summary>
    public enum NotificationIdMessages
    {
        Local = 1
    }

    public partial class ScheduledNotification
    {
        public ScheduledNotification(LocalNotificationMessage message, DateTime time)
        {
            Message = message;
            Time = time;
        }

        public virtual LocalNotificationMessage Message { get; }

        /// <summary>Local time at which the notification is due.</summary>
        public virtual DateTime Time { get; }
    }

    public partial interface INotificationProcessor : IDisposable
    {
        void ScheduleNotifications(ScheduledNotification[] scheduledNotifications);

        void CancelNotifications();
    }
}
