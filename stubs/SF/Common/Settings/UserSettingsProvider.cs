// Stand-in for the framework's player settings (SF.Common.Settings.UserSettingsProvider): the player's settings are kept
// with the application settings, under "User.<key>" (a value stored is kept for the run; settings.json can give one). It is
// the program's property provider too (BRITEVEX.Contracts.Property.IPropertyProvider: a player's flag set by its name).
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.Settings
{
    public class UserSettingsProvider : IUserSettingsProvider, BRITEVEX.Contracts.Property.IPropertyProvider
    {
        public const string KeyPrefix = "User.";

        private readonly ApplicationSettingsProvider _settings;

        public UserSettingsProvider(ApplicationSettingsProvider settings)
        {
            _settings = settings;
        }

        public SettingProperty<T> GetProperty<T>(string key) => _settings.GetProperty<T>(KeyPrefix + key);

        public SettingProperty<T> GetProperty<T>(string key, T defaultValue) => _settings.GetProperty(KeyPrefix + key, defaultValue);

        public void SetProperty(string key, bool value) => GetProperty<bool>(key).Value = value;
    }

    public class UserSettingsProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<UserSettingsProvider>().AsSelf().As<IUserSettingsProvider>().As<BRITEVEX.Contracts.Property.IPropertyProvider>().SingleInstance();
        }
    }
}
