// Stand-in for the mobile login settings (BRITEVEX.Mobile.Authentication.Login.LoginSettings), as 074's logout names
// them: the persisted sign-in values of BRITEVEX.Authentication.Login.LoginSettings, read from the same keys.
using Autofac;
using BRITEVEX.AutofacExtensions;
using SF.Common.Settings;

namespace BRITEVEX.Mobile.Authentication.Login
{
    public class LoginSettings : BRITEVEX.Authentication.Login.LoginSettings
    {
        public LoginSettings(ApplicationSettingsProvider settingsProvider) : base(settingsProvider)
        {
        }
    }

    public class LoginSettingsModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LoginSettings>().AsSelf();
        }
    }
}
