/*
 * Reads the Facebook application configuration and the social login retry count from dynamic
 * config once, at construction. It also holds a mutable IsLimited flag that starts false.
 */
using DynamicConfig;

namespace BRITEVEX.Authentication.Facebook.Settings
{
    public class FacebookAuthenticationSettings : IFacebookAuthenticationSettings
    {
        private readonly string _applicationConfiguration;
        private readonly int _retriesAmount;

        private bool _isLimited;

        public FacebookAuthenticationSettings(IDynamicConfig dynamicConfig)
        {
            _applicationConfiguration = dynamicConfig.Get<string>("user_service:fb_application_config");
            _retriesAmount = dynamicConfig.Get<int>("user_service:social_login_retries_amount");
        }

        public string ApplicationConfiguration => _applicationConfiguration;
        public int RetriesAmount => _retriesAmount;

        /// <summary>
        /// A plain read/write flag with no validation, which FacebookRegistrationService reads to
        /// choose which token to require.
        /// </summary>
        public bool IsLimited
        {
            get => _isLimited;
            set => _isLimited = value;
        }
    }
}
