// Stand-in for the framework's social network settings (BRITEVEX.Contracts.Settings.SocialNetworkSettings): the network
// user last signed in and a pending network login, stored in the application settings so the next run reads them back.
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.Settings;
using SocialNetwork.Features;

namespace BRITEVEX.Contracts.Settings
{
    public class SocialNetworkSettings : ISocialNetworkSettings
    {
        private const string Prefix = "SocialNetworkSettings.";
        private readonly SettingProperty<string> _userId;
        private readonly SettingProperty<string> _firstName;
        private readonly SettingProperty<string> _lastName;
        private readonly SettingProperty<string> _avatarUrl;

        public SocialNetworkSettings(ApplicationSettingsProvider settingsProvider)
        {
            _userId = settingsProvider.GetProperty<string>(Prefix + nameof(UserId));
            _firstName = settingsProvider.GetProperty<string>(Prefix + nameof(FirstName));
            _lastName = settingsProvider.GetProperty<string>(Prefix + nameof(LastName));
            _avatarUrl = settingsProvider.GetProperty<string>(Prefix + nameof(AvatarUrl));
            PendingLoginMode = settingsProvider.GetProperty<int>(Prefix + nameof(PendingLoginMode));
        }

        public string UserId => _userId.Value;

        public string FirstName => _firstName.Value;

        public string LastName => _lastName.Value;

        public string AvatarUrl => _avatarUrl.Value;

        public SettingProperty<int> PendingLoginMode { get; }

        public bool IsAssociatedUser(string userId) => userId != null && userId == UserId;

        public void Update(SocialNetworkUser user)
        {
            _userId.Value = user.Id;
            _firstName.Value = user.FirstName;
            _lastName.Value = user.LastName;
            _avatarUrl.Value = user.AvatarUrl;
        }
    }

    public class SocialNetworkSettingsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SocialNetworkSettings>().As<ISocialNetworkSettings>().SingleInstance();
        }
    }
}
