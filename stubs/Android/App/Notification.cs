// Stand-in for Android.App.Notification and its enums (NotificationFlags, NotificationDefaults, NotificationPriority,
// NotificationImportance) and NotificationChannel: the values a notification and a channel carry.
using System;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace Android.App
{
    [Flags]
    public enum NotificationFlags
    {
        ShowLights = 1,
        OngoingEvent = 2,
        Insistent = 4,
        OnlyAlertOnce = 8,
        AutoCancel = 16,
        NoClear = 32,
        ForegroundService = 64
    }

    [Flags]
    public enum NotificationDefaults
    {
        All = -1,
        Sound = 1,
        Vibrate = 2,
        Lights = 4
    }

    public enum NotificationPriority
    {
        Min = -2,
        Low = -1,
        Default = 0,
        High = 1,
        Max = 2
    }

    public enum NotificationImportance
    {
        Unspecified = -1000,
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5
    }

    public partial class Notification : Java.Lang.Object
    {
        public const string ExtraTitle = "android.title";
        public const string ExtraText = "android.text";

        public Notification()
        {
            When = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        internal Notification(string channelId) : this()
        {
            ChannelId = channelId;
        }

        public virtual string ChannelId { get; }
        public virtual NotificationDefaults Defaults { get; set; }
        public virtual NotificationFlags Flags { get; set; }
        public virtual int Icon { get; set; }
        public virtual int Priority { get; set; }
        public virtual string TickerText { get; set; }
        public virtual long When { get; set; }
        public virtual PendingIntent ContentIntent { get; set; }
        public virtual RemoteViews ContentView { get; set; }
        public virtual Bundle Extras { get; set; } = new Bundle();

        /// <summary>Sets the title, text and tap intent of the standard layout (removed in API 23, kept for old callers).</summary>
        public virtual void SetLatestEventInfo(Context context, string contentTitle, string contentText, PendingIntent contentIntent)
        {
            Extras.PutString(ExtraTitle, contentTitle);
            Extras.PutString(ExtraText, contentText);
            ContentIntent = contentIntent;
        }

        /// <summary>
        /// Shows defaults and flags in decimal and adds the title, unlike Android's toString, which
        /// shows them in hexadecimal with no title.
        /// </summary>
        public override string ToString() =>
            $"Notification(channel={ChannelId} pri={Priority} icon={Icon} defaults={(int)Defaults} flags={(int)Flags} title={Extras?.GetString(ExtraTitle)})";
    }

    public partial class NotificationChannel : Java.Lang.Object
    {
        private bool _lights;
        private bool _vibration;
        private long[] _vibrationPattern;

        public NotificationChannel(string id, Java.Lang.Object name, NotificationImportance importance)
            : this(id, name?.ToString(), importance)
        {
        }

        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id ?? throw new ArgumentNullException(nameof(id));
            Name = name;
            Importance = importance;
        }

        public virtual string Id { get; }
        public virtual string Name { get; set; }
        public virtual NotificationImportance Importance { get; set; }
        public virtual string Description { get; set; }
        public virtual int LightColor { get; set; }

        public virtual void EnableLights(bool lights) => _lights = lights;
        public virtual bool ShouldShowLights() => _lights;

        public virtual void EnableVibration(bool vibration) => _vibration = vibration;
        public virtual bool ShouldVibrate() => _vibration;

        public virtual void SetVibrationPattern(long[] vibrationPattern)
        {
            _vibration = vibrationPattern != null && vibrationPattern.Length > 0;
            _vibrationPattern = vibrationPattern == null ? null : (long[])vibrationPattern.Clone();
        }

        public virtual long[] GetVibrationPattern() => _vibrationPattern == null ? null : (long[])_vibrationPattern.Clone();
    }
}
