/*
 * Registers the Russian-network login parts with an Autofac container builder: the login
 * controller and logout command under their base types, so code asking for those base types gets
 * these, the connect controller and popup view as their own types, and the social login command
 * under its interface.
 */
using Autofac;
using BRITEVEX.AutofacExtensions.Bootstrap;
using SM.Login.API.Command;
using SM.Login.API.Controller;
using BRITEVEX.Mobile.Login.Platforms.Command;
using BRITEVEX.Mobile.Login.Platforms.Controller;
using BRITEVEX.Mobile.Login.Platforms.View;
using BRITEVEX.Mobile.Login.RussianPlatforms.Controller;
using BRITEVEX.SocialLogin.API.Command;

namespace BRITEVEX.Mobile.Login.Platforms.Bootstrap
{
    public class RussianNetworksLoginBootstrapper: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            RegisterControllers(builder);
            RegisterViews(builder);
            RegisterCommands(builder);
        }

        private void RegisterControllers(ContainerBuilder builder)
        {
            // ExternallyOwned stops Autofac from disposing the instance when its lifetime scope
            // ends, so whoever resolves it must dispose it.
            builder.RegisterType<RussianNetworksLoginController>().As<LoginBaseController>()
                .ExternallyOwned();

            builder.RegisterType<RussianNetworksLogoutCommand>()
                .As<LogoutBaseCommand>();

            builder.RegisterType<ConnectToRussianSocialNetworkController>()
                .ExternallyOwned();
        }

        private void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<LoginScreenWithOneConnect>()
                .ExternallyOwned();
        }

        private void RegisterCommands(ContainerBuilder builder)
        {
            builder.RegisterType<LoginToRussianNetworksCommand>().As<ISocialLoginCommand>();
        }
    }
}
