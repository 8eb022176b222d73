/*
 * Registers the Mailru social login pieces with an Autofac container builder. These are the login
 * controller, the binder that hooks it into a login screen, the login and logout commands, and the
 * cached credential store. Register runs the three private registration steps in turn.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.Authentication.Mailru.Model;
using BRITEVEX.Mobile.SocialLogin.Mailru;
using BRITEVEX.Mobile.SocialLogin.Mailru.Command;
using BRITEVEX.Mobile.SocialLogin.Mailru.Controller;
using BRITEVEX.Mobile.SocialLogin.Mailru.Settings;

namespace BRITEVEX.Mobile.SocialLogin.Mailru.Bootstrap
{
    public class MailruSocialLoginBootstrapper : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            RegisterControllers(builder);
            RegisterCommands(builder);
            RegisterCache(builder);

        }

        private void RegisterControllers(ContainerBuilder builder)
        {
            // ExternallyOwned means the container does not dispose controller instances, so
            // whoever creates a controller is responsible for ending its lifetime.
            builder.RegisterType<MailruLoginController>().ExternallyOwned();

            builder.RegisterType<ConnectToMailruBinder>()
                .As<BRITEVEX.SocialLogin.API.Controller.IConnectToLoginModeBinder>();
        }

        private void RegisterCommands(ContainerBuilder builder)
        {
            builder.RegisterType<LoginToMailruCommand>()
                .As<ILoginToMailruCommand>();

            builder.RegisterType<LogoutFromMailruCommand>()
                .As<ILogoutFromMailruCommand>();
        }

        private void RegisterCache(ContainerBuilder builder)
        {
            // InstancePerLifetimeScope gives one shared instance per scope, so credentials written
            // by the login command are read back through IMailruAuthenticationMobileDataProvider
            // in the same scope.
            builder.RegisterType<MailruCachingStorage>()
                .AsSelf()
                .As<IMailruAuthenticationMobileDataProvider>()
                .InstancePerLifetimeScope();
        }
    }
}
