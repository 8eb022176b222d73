// Stand-in for the AppsFlyer Android SDK (Com.Appsflyer.AppsFlyerLib, IAppsFlyerConversionListener): keeps what the
// app sets, starts and logs, and never contacts anything. One SDK instance per running app (per Android host).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Content;

namespace Com.Appsflyer
{
    /// <summary>
    /// Attribution callbacks. The stand-in calls none of them by itself (it asks no server); whoever delivers
    /// attribution calls the listener that the app registered (AppsFlyerLib.ConversionListener).
    /// </summary>
    public interface IAppsFlyerConversionListener
    {
        void OnAppOpenAttribution(IDictionary<string, string> paramMap);

        void OnAttributionFailure(string paramString);

        void OnConversionDataFail(string p0);

        void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> p0);
    }

    public partial class AppsFlyerLib : Java.Lang.Object
    {
        private static readonly ConditionalWeakTable<object, AppsFlyerLib> PerApp = new ConditionalWeakTable<object, AppsFlyerLib>();
        private static readonly object NoApp = new object();
        private static readonly Random Random = new Random();

        private readonly object _lock = new object();
        private readonly List<LoggedEvent> _loggedEvents = new List<LoggedEvent>();
        private string _uid;

        public static AppsFlyerLib Instance
        {
            get
            {
                var app = (object)Android.App.AndroidHost.Current ?? NoApp;
                lock (PerApp)
                    return PerApp.GetValue(app, _ => new AppsFlyerLib());
            }
        }

        public virtual string SdkVersion => "6.12.2";

        public bool CollectIMEI { get; private set; }
        public bool CollectAndroidID { get; private set; }
        public string CustomerUserId { get; private set; }
        public string AndroidIdData { get; private set; }
        public string AppInviteOneLinkId { get; private set; }
        public string OneLinkCustomDomain { get; private set; }
        public IAppsFlyerConversionListener ConversionListener { get; private set; }
        /// <summary>The dev key given to Start; null until started.</summary>
        public string DevKey { get; private set; }
        public bool IsStarted { get; private set; }

        public IReadOnlyList<LoggedEvent> LoggedEvents
        {
            get
            {
                lock (_lock)
                    return _loggedEvents.ToArray();
            }
        }

        /// <summary>
        /// The install's AppsFlyer id, made on first use as the SDK does ("{epoch millis}-{random long}") and
        /// kept for the app's life.
        /// </summary>
        public virtual string GetAppsFlyerUID(Context context)
        {
            lock (_lock)
            {
                if (_uid == null)
                {
                    long random;
                    lock (Random)
                        random = Random.NextInt64(0, long.MaxValue);
                    _uid = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + "-" + random;
                }
                return _uid;
            }
        }

        public virtual void SetCollectIMEI(bool collect) => CollectIMEI = collect;

        public virtual void SetCollectAndroidID(bool collect) => CollectAndroidID = collect;

        public virtual void SetCustomerUserId(string id) => CustomerUserId = id;

        public virtual void SetAndroidIdData(string androidIdData) => AndroidIdData = androidIdData;

        public virtual void SetAppInviteOneLink(string oneLinkId) => AppInviteOneLinkId = oneLinkId;

        public virtual void SetOneLinkCustomDomain(params string[] domains) =>
            OneLinkCustomDomain = domains == null || domains.Length == 0 ? null : domains[0];

        public virtual void RegisterConversionListener(Context context, IAppsFlyerConversionListener listener) =>
            ConversionListener = listener;

        public virtual void Start(Android.App.Application application, string devKey)
        {
            DevKey = devKey;
            IsStarted = true;
        }

        /// <summary>Records the in-app event (name and values as given; the SDK would upload it).</summary>
        public virtual void LogEvent(Context context, string eventName, IDictionary<string, Java.Lang.Object> eventValues)
        {
            lock (_lock)
                _loggedEvents.Add(new LoggedEvent(eventName, eventValues));
        }

        public sealed class LoggedEvent
        {
            public LoggedEvent(string name, IDictionary<string, Java.Lang.Object> values)
            {
                Name = name;
                Values = values;
            }

            public string Name { get; }
            public IDictionary<string, Java.Lang.Object> Values { get; }
        }
    }

    /// <summary>The SDK's OneLink request task; the app implements its response listener.</summary>
    public partial class CreateOneLinkHttpTask : Java.Lang.Object
    {
        public interface IResponseListener
        {
            void OnResponse(string p0);

            void OnResponseError(string p0);
        }
    }
}
