// Stand-in for the framework's AppsFlyer contract (BRITEVEX.Analytics.AppsFlyer: IAppsFlyer, AppsFlyerBase,
// AppsFlyerStub, AppsFlyerSettings): attribution id, start, invite links and the install's conversion data.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Analytics.EventStreaming.Events;
using EventStreaming;

namespace BRITEVEX.Analytics.AppsFlyer
{
    public partial interface IAppsFlyer
    {
        string AppsFlyerId { get; }
        string AppsFlyerSdk { get; }

        /// <summary>The install's conversion data, once AppsFlyer has reported it; null before.</summary>
        IDictionary<string, string> ConversionData { get; }

        /// <summary>True when the conversion data says this launch is the install's first.</summary>
        bool IsFirstTimeLaunched { get; }

        /// <summary>Raised each time conversion data arrives.</summary>
        event Action<IAppsFlyer> OnReferralConversionSuccess;

        Task Initialize();

        /// <summary>The OneLink template id and domain that invite links are made under.</summary>
        void SetOneLinkId(string oneLinkId, string oneLinkDomain);

        /// <summary>An invite link carrying customData; null when it cannot be made.</summary>
        Task<string> GenerateUserInviteLink(IDictionary<string, string> customData);
    }

    /// <summary>
    /// What every platform's AppsFlyer shares: the OneLink settings, the conversion data and the events streamed
    /// about the AppsFlyer id.
    /// </summary>
    public abstract partial class AppsFlyerBase : IAppsFlyer
    {
        protected static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("AppsFlyer");

        private readonly IEventStreaming _eventStreaming;

        protected string _appsFlyerId;
        protected Task _initializeTask;
        protected string _oneLinkId;
        protected string _oneLinkDomain;

        protected AppsFlyerBase(IEventStreaming eventStreaming)
        {
            _eventStreaming = eventStreaming;
        }

        public abstract string AppsFlyerId { get; }
        public abstract string AppsFlyerSdk { get; }

        public IDictionary<string, string> ConversionData { get; private set; }

        public bool IsFirstTimeLaunched =>
            ConversionData != null && ConversionData.TryGetValue("is_first_launch", out var first) &&
            string.Equals(first, "true", StringComparison.OrdinalIgnoreCase);

        public event Action<IAppsFlyer> OnReferralConversionSuccess;

        public abstract Task Initialize();

        public virtual void SetOneLinkId(string oneLinkId, string oneLinkDomain)
        {
            _oneLinkId = oneLinkId;
            _oneLinkDomain = oneLinkDomain;
        }

        public abstract Task<string> GenerateUserInviteLink(IDictionary<string, string> customData);

        protected void SendAppsflyerId(string appsFlyerId) => _eventStreaming.SendEvent(ES.AppsFlyerIdEvent(appsFlyerId));

        protected void SendIdCollectingError(Exception e)
        {
            Log.Warn("Could not read the AppsFlyer id", e);
            _eventStreaming.SendEvent(ES.AppsFlyerIdCollectingErrorEvent(e.Message));
        }

        /// <summary>Keeps the conversion data and tells the subscribers.</summary>
        protected void OnAppsflyerConversionDataSuccessInternal(IDictionary<string, string> conversionData)
        {
            ConversionData = conversionData;
            OnReferralConversionSuccess?.Invoke(this);
        }
    }

    /// <summary>AppsFlyer switched off ("apps_flyer:enabled" false): no id, no conversion data, no links.</summary>
    public partial class AppsFlyerStub : IAppsFlyer
    {
        public string AppsFlyerId => null;
        public string AppsFlyerSdk => null;
        public IDictionary<string, string> ConversionData => null;
        public bool IsFirstTimeLaunched => false;

        public event Action<IAppsFlyer> OnReferralConversionSuccess
        {
            add { }
            remove { }
        }

        public Task Initialize() => Task.CompletedTask;

        public void SetOneLinkId(string oneLinkId, string oneLinkDomain) { }

        public Task<string> GenerateUserInviteLink(IDictionary<string, string> customData) => Task.FromResult((string)null);
    }

    public partial class AppsFlyerSettings
    {
        public AppsFlyerSettings(string appsFlyerKey, string customerUserId)
        {
            AppsFlyerKey = appsFlyerKey;
            CustomerUserId = customerUserId;
        }

        public string AppsFlyerKey { get; }
        public string CustomerUserId { get; }
    }
}
