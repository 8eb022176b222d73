/*
 * Groups four persisted login values. Each is read from the application settings provider under a
 * key made of the prefix "Authentication." and the field name, such as
 * "Authentication.RefreshToken". Clear resets all four in one call: the three strings to null and
 * the registration mode to the Id of LoginMode.None.
 */
using SF.Common;
using SF.Common.Settings;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Authentication.Login
{
    public class LoginSettings
    {
        public readonly SettingProperty<string> RefreshToken;
        public readonly SettingProperty<string> SessionToken;
        public readonly SettingProperty<int> LastRegistrationMode;
        public readonly SettingProperty<string> LastSocialUserId;
        
        public LoginSettings(ApplicationSettingsProvider settingsProvider)
        {
            RefreshToken = settingsProvider.GetProperty<string>(SettingsConstants.RefreshToken);
            SessionToken = settingsProvider.GetProperty<string>(SettingsConstants.SessionToken);
            LastRegistrationMode = settingsProvider.GetProperty<int>(SettingsConstants.LastRegistrationMode);
            LastSocialUserId = settingsProvider.GetProperty<string>(SettingsConstants.LastSocialUserId);
        }
        
        public void Clear()
        {
            RefreshToken.Value = null;
            SessionToken.Value = null;
            LastRegistrationMode.Value = LoginMode.None.Id;
            LastSocialUserId.Value = null;
        }
        
        /// <summary>
        /// nameof ties each key to its constant's name, so renaming a constant also changes the
        /// stored key and leaves values saved under the old key unread.
        /// </summary>
        private static class SettingsConstants
        {
            private const string Prefix = "Authentication.";
            public const string RefreshToken = Prefix + nameof(RefreshToken);
            public const string SessionToken = Prefix + nameof(SessionToken);
            public const string LastRegistrationMode = Prefix + nameof(LastRegistrationMode);
            public const string LastSocialUserId = Prefix + nameof(LastSocialUserId);
        }
    }
}
