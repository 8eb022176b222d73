// Stand-in for Facebook.Common.FacebookSettings, DataProcessingOptions and AppRequestFilter (the maker's Facebook framework, not in the tree).
using System;

namespace Facebook.Common
{
    public class FacebookSettings
    {
        public FacebookSettings(string appId, string appNamespace, string apiVersion, TimeSpan timeout, int friendsLimit,
            DataProcessingOptions dataProcessingOptions, string clientToken, bool enforceSessionChecking = true)
        {
            AppId = appId;
            AppNamespace = appNamespace;
            ApiVersion = apiVersion;
            Timeout = timeout;
            FriendsLimit = friendsLimit;
            DataProcessingOptions = dataProcessingOptions;
            ClientToken = clientToken;
            EnforceSessionChecking = enforceSessionChecking;
        }

        public string AppId { get; }
        public string AppNamespace { get; }
        public string ApiVersion { get; }
        public TimeSpan Timeout { get; }
        public int FriendsLimit { get; }
        public DataProcessingOptions DataProcessingOptions { get; }
        public string ClientToken { get; }
        public bool EnforceSessionChecking { get; }

        /// <summary>Facebook's app access token form, "app id|client token", for calls made without a user.</summary>
        public string ClientAccessToken => AppId + "|" + ClientToken;
    }

    /// <summary>Facebook's data processing options: the option names and, when set, the country and state codes.</summary>
    public class DataProcessingOptions
    {
        /// <summary>Limited Data Use, with Facebook geolocating the user (country 0, state 0).</summary>
        public static readonly DataProcessingOptions LimitedWithGeolocation = new DataProcessingOptions(new[] { "LDU" }, 0, 0);

        public DataProcessingOptions(string[] options, int? country = null, int? state = null)
        {
            Options = options;
            Country = country;
            State = state;
        }

        public string[] Options { get; }
        public int? Country { get; }
        public int? State { get; }
    }

    public enum AppRequestFilter
    {
        None,
        AppUsers,
        AppNotUsers
    }
}
