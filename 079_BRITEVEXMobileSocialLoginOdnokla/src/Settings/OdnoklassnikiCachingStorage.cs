/*
 * Keeps the last Odnoklassniki user id and access token in application settings and serves them
 * back as the authentication data provider. Login writes both values through
 * RefreshLastOdnoklassnikiAuthParams, logout sets both to null through Clear, and the Uid and
 * AccessToken properties read the stored values.
 */
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Model;

namespace BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Settings
{
    public class OdnoklassnikiCachingStorage : IOdnoklassnikiAuthenticationMobileDataProvider
    {
        private readonly SettingProperty<string> _lastSocialUserId;
        private readonly SettingProperty<string> _lastAccessToken;

        #region Keys

        private static class SettingsConstants
        {
            /// <summary>
            /// The prefix is part of every stored key, so changing it would stop previously saved
            /// values from being found.
            /// </summary>
            private const string Prefix = "OdnoklassnikiCachingStorage.";

            public const string LastSocialUserId = Prefix + "LastSocialUserId";
            public const string LastAccessToken = Prefix + "LastAccessToken";
        }

        #endregion

        public OdnoklassnikiCachingStorage(ApplicationSettingsProvider settingsProvider)
        {
            _lastSocialUserId = settingsProvider.GetProperty<string>(SettingsConstants.LastSocialUserId);
            _lastAccessToken = settingsProvider.GetProperty<string>(SettingsConstants.LastAccessToken);
        }

        public void Clear()
        {
            _lastSocialUserId.Value = null;
            _lastAccessToken.Value = null;
        }

        public void RefreshLastOdnoklassnikiAuthParams(string userId, string accessToken)
        {
            _lastSocialUserId.Value = userId;
            _lastAccessToken.Value = accessToken;
        }

        public string AccessToken => _lastAccessToken.GetValueOrDefault();

        public string Uid => _lastSocialUserId.GetValueOrDefault();
    }
}
