/*
 * Keeps the last Mailru user id and access token in application settings and exposes them as Vid
 * and AccessToken for IMailruAuthenticationMobileDataProvider consumers. The login command writes
 * both values together through RefreshLastMailruAuthParams. The logout command resets both to null
 * through Clear.
 */
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.Mobile.Authentication.Mailru.Model;

namespace BRITEVEX.Mobile.SocialLogin.Mailru.Settings
{
    public class MailruCachingStorage : IMailruAuthenticationMobileDataProvider
    {
        #region Initialization

        public MailruCachingStorage(ApplicationSettingsProvider settingsProvider)
        {
            _lastSocialUserId = settingsProvider.GetProperty<string>(SettingsConstants.LastSocialUserId);
            _lastAccessToken = settingsProvider.GetProperty<string>(SettingsConstants.LastAccessToken);
        }

        #endregion

        #region Public methods

        public void Clear()
        {
            _lastSocialUserId.Value = null;
            _lastAccessToken.Value = null;
        }

        public void RefreshLastMailruAuthParams(string userId, string accessToken)
        {
            _lastSocialUserId.Value = userId;
            _lastAccessToken.Value = accessToken;
        }

        #endregion

        #region Private members

        private readonly SettingProperty<string> _lastSocialUserId;
        private readonly SettingProperty<string> _lastAccessToken;

        private static class SettingsConstants
        {
            /// <summary>
            /// Keys are built from this prefix, so the token key becomes, for example,
            /// "MailruCachingStorage.LastAccessToken".
            /// </summary>
            private const string Prefix = "MailruCachingStorage.";

            public const string LastSocialUserId = Prefix + "LastSocialUserId";

            public const string LastAccessToken = Prefix + "LastAccessToken";
        }

        #endregion

        #region IMailruAuthenticationMobileDataProvider

        public string AccessToken
        {
            // Reads the stored setting on every access rather than a copy taken at construction,
            // so it reflects the latest refresh or clear.
            get { return _lastAccessToken.GetValueOrDefault(); }
        }

        public string Vid
        {
            get { return _lastSocialUserId.GetValueOrDefault(); }
        }

        #endregion
    }
}
