/*
 * Registers the Vkontakte social login module with an Autofac container. Register runs the
 * controller, command and cache steps, which wire up the login controller, the binder that hooks
 * the login button, the login and logout commands, and one shared caching storage. Register is
 * virtual, so a subclass can replace or extend what gets registered.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Controller;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Settings;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Command;
using BRITEVEX.SocialLogin.API.Controller;
using BRITEVEX.Mobile.Authentication.Vkontakte.Model;

namespace BRITEVEX.Mobile.SocialLogin.Vkontakte.Bootstrap
{
    public class VkontakteSocialLoginBootstrapper : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            RegisterControllers(builder);
            RegisterCommands(builder);
            RegisterCache(builder);
        }

        private void RegisterControllers(ContainerBuilder builder)
        {
            // ExternallyOwned stops Autofac from disposing the controller, so whoever creates it
            // owns its lifetime.
            builder.RegisterType<VkontakteLoginController>().ExternallyOwned();

            builder.RegisterType<ConnectToVkontakteBinder>()
				.As<IConnectToLoginModeBinder>();
        }

        private void RegisterCommands(ContainerBuilder builder)
        {
            builder.RegisterType<LoginToVkontakteCommand>()
                .As<ILoginToVkontakteCommand>();

            builder.RegisterType<LogoutFromVkontakteCommand>()
                .As<ILogoutFromVkontakteCommand>();
        }

        private void RegisterCache(ContainerBuilder builder)
        {
            // This single registration is exposed both as the interface and as the concrete type,
            // so SingleInstance gives the commands, which take VkontakteCachingStorage directly,
            // the same instance that interface consumers get.
            builder.RegisterType<VkontakteCachingStorage>()
                .As<IVkontakteAuthenticationMobileDataProvider>()
                .AsSelf()
                .SingleInstance();
        }
    }
}
