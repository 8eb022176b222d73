/*
 * Backs the flag with the application settings property "LoginedViaLimitedFlow", fetched once and
 * then reused for every read and write.
 */
using SF.Common;
using SF.Common.Settings;

namespace BRITEVEX.Idfa.Settings
{
    public class IdfaApplicationSettings : IIdfaApplicationSettings
    {
        private readonly SettingProperty<bool> _loginedViaLimitedFlow;

        public IdfaApplicationSettings(ApplicationSettingsProvider settingsProvider)
        {
            _loginedViaLimitedFlow = settingsProvider.GetProperty<bool>("LoginedViaLimitedFlow");
        }

        public SettingProperty<bool> LoginedViaLimitedFlow => _loginedViaLimitedFlow;
    }
}
