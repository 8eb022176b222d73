// Stand-in for Android.Service.Notification.StatusBarNotification: a posted notification as the status bar holds it.
using System;

namespace Android.Service.Notification
{
    public partial class StatusBarNotification : Java.Lang.Object
    {
        public StatusBarNotification(string packageName, int id, string tag, Android.App.Notification notification)
        {
            PackageName = packageName;
            Id = id;
            Tag = tag;
            Notification = notification;
            // PostTime is read from the clock at construction here; Android's constructors take
            // the post time as an argument.
            PostTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public virtual string PackageName { get; }
        public virtual int Id { get; }
        public virtual string Tag { get; }
        public virtual Android.App.Notification Notification { get; }
        public virtual long PostTime { get; }
    }
}
