// Stand-in for the framework's saved OneConnect sign-in (BRITEVEX.Social.OneConnect.Model.OneConnectSettings): the token
// of the last OneConnect sign-in, kept in the application settings ("OneConnect.LastToken"); credentials are saved
// while a token is kept.
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.Settings;

namespace BRITEVEX.Social.OneConnect.Model
{
    public class OneConnectSettings
    {
        private readonly SettingProperty<string> _lastToken;

        public OneConnectSettings(ApplicationSettingsProvider settingsProvider)
        {
            _lastToken = settingsProvider.GetProperty<string>("OneConnect.LastToken");
        }

        public string LastToken
        {
            get => _lastToken.Value;
            set => _lastToken.Value = value;
        }

        public bool HasSavedCredentials => !string.IsNullOrEmpty(LastToken);
    }

    public class OneConnectSettingsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OneConnectSettings>().AsSelf().SingleInstance();
        }
    }
}
