/*
 * Registers the Odnoklassniki login parts with an Autofac container: the login controller, the
 * binder that links a login screen to that controller, the login and logout commands, and the
 * credential cache. Register runs the three private steps in turn, and because it is virtual a
 * subclass can replace or extend them.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.Authentication.Odnoklassniki.Model;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Command;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Controller;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Settings;
using BRITEVEX.SocialLogin.API.Controller;

namespace BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Bootstrap
{
    public class OdnoklassnikiSocialLoginBootstrapper : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            RegisterControllers(builder);
            RegisterCommands(builder);
            RegisterCache(builder);
        }

        private void RegisterControllers(ContainerBuilder builder)
        {
            // ExternallyOwned keeps Autofac from disposing the controller, so whoever creates it
            // owns its lifetime.
            builder.RegisterType<OdnoklassnikiLoginController>().ExternallyOwned();
            builder.RegisterType<ConnectToOdnoklassnikiBinder>().As<IConnectToLoginModeBinder>();
        }

        private void RegisterCommands(ContainerBuilder builder)
        {
            builder.RegisterType<LoginToOdnoklassnikiCommand>().As<ILoginToOdnoklassnikiCommand>();
            builder.RegisterType<LogoutFromOdnoklassnikiCommand>().As<ILogoutFromOdnoklassnikiCommand>();
        }

        private void RegisterCache(ContainerBuilder builder)
        {
            // SingleInstance together with AsSelf and the provider interface gives one shared
            // instance. The commands take the concrete type and readers take the interface, so a
            // token stored at login is the one the provider returns.
            builder
                .RegisterType<OdnoklassnikiCachingStorage>()
                .AsSelf()
                .As<IOdnoklassnikiAuthenticationMobileDataProvider>()
                .SingleInstance();

        }
    }
}
