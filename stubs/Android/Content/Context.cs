// Stand-in for Android.Content.Context and Intent: the app's context and the intents the host delivers.
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    public partial class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string NotificationService = "notification";
        public const string TelephonyService = "phone";

        private readonly Dictionary<string, Java.Lang.Object> _services = new Dictionary<string, Java.Lang.Object>();

        public virtual Context ApplicationContext => Android.App.Application.Context ?? this;
        /// <summary>
        /// This is fixed for every context here; on Android it is the running app's own package.
        /// </summary>
        public virtual string PackageName => "com.britevex.game";
        public virtual PM.PackageManager PackageManager { get; } = new PM.PackageManager();
        public virtual Res.Resources Resources { get; } = new Res.Resources();
        public virtual ContentResolver ContentResolver { get; } = new ContentResolver();

        /// <summary>System services are created once per context and name.</summary>
        public virtual Java.Lang.Object GetSystemService(string name)
        {
            var owner = ApplicationContext == this ? this : ApplicationContext;
            lock (owner._services)
            {
                if (!owner._services.TryGetValue(name, out var service))
                    owner._services[name] = service = Android.App.SystemServices.Create(name, owner);
                return service;
            }
        }

        /// <summary>Broadcasts sent by the app, in order; a launcher reads them.</summary>
        public List<Intent> SentBroadcasts { get; } = new List<Intent>();

        /// <summary>
        /// The intent is only recorded here; no receiver gets it, as one would on Android.
        /// </summary>
        public virtual void SendBroadcast(Intent intent) => SentBroadcasts.Add(intent);

        /// <summary>
        /// With no current host the call does nothing and throws nothing, where Android throws
        /// ActivityNotFoundException if no activity matches.
        /// </summary>
        public virtual void StartActivity(Intent intent) => Android.App.AndroidHost.Current?.StartActivity(intent);
    }

    public partial class Intent : Java.Lang.Object
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryHome = "android.intent.category.HOME";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";

        private readonly List<string> _categories = new List<string>();

        public Intent() { }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri data)
        {
            Action = action;
            Data = data;
        }

        public virtual string Action { get; set; }
        public virtual Android.Net.Uri Data { get; set; }
        public virtual string DataString => Data?.ToString();
        public virtual ICollection<string> Categories => _categories.Count == 0 ? null : _categories;
        /// <summary>
        /// Extras hands out the intent's own bundle, so changes to it reach the intent; Android's
        /// getExtras returns a copy.
        /// </summary>
        public virtual Bundle Extras { get; private set; }
        public virtual string Package { get; private set; }
        public virtual string Type { get; private set; }
        public virtual ComponentName Component { get; set; }

        public virtual Intent AddCategory(string category)
        {
            _categories.Add(category);
            return this;
        }

        public virtual bool HasCategory(string category) => _categories.Contains(category);

        public virtual Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        public virtual Intent SetPackage(string package)
        {
            Package = package;
            return this;
        }

        /// <summary>
        /// Unlike Android, setting the type leaves Data as it was, and SetData leaves Type.
        /// </summary>
        public virtual Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public virtual Intent SetClassName(Context context, string className)
        {
            Component = new ComponentName(context.PackageName, className);
            return this;
        }

        public virtual Intent PutExtra(string key, string value)
        {
            (Extras ?? (Extras = new Bundle())).PutString(key, value);
            return this;
        }

        public virtual Intent PutExtra(string key, int value)
        {
            (Extras ?? (Extras = new Bundle())).PutInt(key, value);
            return this;
        }

        public virtual Intent PutExtras(Bundle extras)
        {
            (Extras ?? (Extras = new Bundle())).PutAll(extras);
            return this;
        }

        public virtual string GetStringExtra(string key) => Extras?.GetString(key);

        public override string ToString() => $"Intent {{ act={Action} dat={DataString} }}";
    }

    public partial class ComponentName : Java.Lang.Object
    {
        public ComponentName(string packageName, string className)
        {
            PackageName = packageName;
            ClassName = className;
        }

        public virtual string PackageName { get; }
        public virtual string ClassName { get; }
        public virtual string FlattenToString() => PackageName + "/" + ClassName;
    }

    public partial class ContentResolver : Java.Lang.Object
    {
    }
}

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
    }
}

namespace Android.Content.PM
{
    public partial class PackageManager : Java.Lang.Object
    {
        public partial class NameNotFoundException : System.Exception
        {
        }
    }
}
