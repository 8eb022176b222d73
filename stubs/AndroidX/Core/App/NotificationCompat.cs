// Stand-in for AndroidX.Core.App.NotificationCompat.Builder: builds an Android.App.Notification on a channel.
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
{
    public partial class NotificationCompat : Java.Lang.Object
    {
        public partial class Builder : Java.Lang.Object
        {
            private readonly Context _context;
            private readonly string _channelId;
            private int _defaults;
            private int _priority;
            private int _smallIcon;
            private string _ticker;
            private string _contentTitle;
            private string _contentText;
            private PendingIntent _contentIntent;
            private bool _autoCancel;

            public Builder(Context context, string channelId)
            {
                _context = context;
                _channelId = channelId;
            }

            public virtual Builder SetDefaults(int defaults) { _defaults = defaults; return this; }
            public virtual Builder SetPriority(int priority) { _priority = priority; return this; }
            public virtual Builder SetSmallIcon(int icon) { _smallIcon = icon; return this; }
            public virtual Builder SetTicker(string tickerText) { _ticker = tickerText; return this; }
            public virtual Builder SetContentTitle(string title) { _contentTitle = title; return this; }
            public virtual Builder SetContentText(string text) { _contentText = text; return this; }
            public virtual Builder SetContentIntent(PendingIntent intent) { _contentIntent = intent; return this; }
            public virtual Builder SetAutoCancel(bool autoCancel) { _autoCancel = autoCancel; return this; }

            /// <summary>
            /// Only values passed to these setters reach the notification, unlike the AndroidX
            /// builder, which also sets its when field to the current time.
            /// </summary>
            public virtual Notification Build()
            {
                var notification = new Notification(_channelId)
                {
                    Defaults = (NotificationDefaults)_defaults,
                    Priority = _priority,
                    Icon = _smallIcon,
                    TickerText = _ticker,
                    ContentIntent = _contentIntent,
                };
                if (_autoCancel)
                    notification.Flags |= NotificationFlags.AutoCancel;
                if (_contentTitle != null)
                    notification.Extras.PutString(Notification.ExtraTitle, _contentTitle);
                if (_contentText != null)
                    notification.Extras.PutString(Notification.ExtraText, _contentText);
                return notification;
            }
        }
    }
}
