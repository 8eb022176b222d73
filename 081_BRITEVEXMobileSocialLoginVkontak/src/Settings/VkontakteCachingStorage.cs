/*
 * Keeps the last Vkontakte user id and access token as string properties in application settings.
 * The login command writes both through RefreshLastVkontakteAuthParams, logout erases them with
 * Clear, and the provider interface reads them back with null as the default.
 */
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.Mobile.Authentication.Vkontakte.Model;

namespace BRITEVEX.Mobile.SocialLogin.Vkontakte.Settings
{
    public class VkontakteCachingStorage : IVkontakteAuthenticationMobileDataProvider
    {
        private readonly SettingProperty<string> _lastSocialUserId;
        private readonly SettingProperty<string> _lastAccessToken;

        public VkontakteCachingStorage(ApplicationSettingsProvider settingsProvider)
        {
            _lastSocialUserId = settingsProvider.GetProperty<string>(SettingsConstants.LastSocialUserId);
            _lastAccessToken = settingsProvider.GetProperty<string>(SettingsConstants.LastAccessToken);
        }

        public void Clear()
        {
            _lastSocialUserId.Value = null;
            _lastAccessToken.Value = null;
        }

        /// <summary>
        /// Both values are written together, so a newer login replaces the id and the token as a
        /// pair.
        /// </summary>
        public void RefreshLastVkontakteAuthParams(string userId, string accessToken)
        {
            _lastSocialUserId.Value = userId;
            _lastAccessToken.Value = accessToken;
        }

        public string AccessToken => _lastAccessToken.GetValueOrDefault(null);

        public string UserSnId => _lastSocialUserId.GetValueOrDefault(null);

        private static class SettingsConstants
        {
            /// <summary>
            /// Each key is this prefix plus the constant's name, so LastAccessToken becomes
            /// VkontakteCachingStorage.LastAccessToken.
            /// </summary>
            private const string Prefix = "VkontakteCachingStorage.";

            public const string LastSocialUserId = Prefix + nameof(LastSocialUserId);

            public const string LastAccessToken = Prefix + nameof(LastAccessToken);
        }
    }
}
