// Stand-in for Android.App.NotificationManager (the "notification" system service): keeps the app's channels
// and the notifications it has posted, as the status bar shows them. From Android O on, a notification whose
// channel was never created is dropped, as the system does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Service.Notification;

namespace Android.App
{
    public partial class NotificationManager : Java.Lang.Object
    {
        private readonly object _lock = new object();
        private readonly Context _context;
        private readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();
        private readonly List<StatusBarNotification> _active = new List<StatusBarNotification>();

        internal NotificationManager(Context context)
        {
            _context = context;
        }

        public virtual IList<NotificationChannel> NotificationChannels
        {
            get { lock (_lock) return _channels.Values.ToList(); }
        }

        /// <summary>Creating a channel that exists only updates its name and description, as on Android.</summary>
        public virtual void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (_lock)
            {
                if (_channels.TryGetValue(channel.Id, out var existing))
                {
                    existing.Name = channel.Name;
                    existing.Description = channel.Description;
                    return;
                }
                _channels[channel.Id] = channel;
            }
        }

        /// <summary>
        /// Gives back the kept channel object itself, so edits to it change the kept channel,
        /// unlike Android, which gives a copy and needs CreateNotificationChannel to apply them.
        /// </summary>
        public virtual NotificationChannel GetNotificationChannel(string channelId)
        {
            lock (_lock)
                return _channels.TryGetValue(channelId, out var channel) ? channel : null;
        }

        /// <summary>
        /// Always true in this stub, unlike Android, which gives false once the user has blocked
        /// the app's notifications.
        /// </summary>
        public virtual bool AreNotificationsEnabled() => true;

        public virtual void Notify(int id, Notification notification) => Notify(null, id, notification);

        public virtual void Notify(string tag, int id, Notification notification)
        {
            if (notification == null)
                throw new ArgumentNullException(nameof(notification));
            lock (_lock)
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.O &&
                    (notification.ChannelId == null || !_channels.ContainsKey(notification.ChannelId)))
                {
                    Console.Error.WriteLine($"E/NotificationService: No Channel found for pkg={_context.PackageName}, channelId={notification.ChannelId}, id={id}, tag={tag}");
                    return;
                }
                // The same tag and id replace the earlier notification.
                _active.RemoveAll(n => n.Id == id && n.Tag == tag);
                _active.Add(new StatusBarNotification(_context.PackageName, id, tag, notification));
            }
        }

        public virtual void Cancel(int id) => Cancel(null, id);

        public virtual void Cancel(string tag, int id)
        {
            lock (_lock)
                _active.RemoveAll(n => n.Id == id && n.Tag == tag);
        }

        public virtual void CancelAll()
        {
            lock (_lock)
                _active.Clear();
        }

        public virtual StatusBarNotification[] GetActiveNotifications()
        {
            lock (_lock)
                return _active.ToArray();
        }
    }
}
