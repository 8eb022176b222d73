/*
 * Registers the OneConnect login pieces with Autofac: a binder that listens for OneConnect login
 * requests and the controller that performs the login, so a resolved OneConnectLoginController is
 * the subclass that skips the server-side login.
 */
using Autofac;
using OneConnect;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Mobile.SocialLogin.OneConnect.Command;
using BRITEVEX.Mobile.SocialLogin.OneConnect.Controller;
using BRITEVEX.SocialLogin.API.Controller;

namespace BRITEVEX.Mobile.SocialLogin.OneConnect.Bootstrap
{
    public class OneConnectSocialLoginBootstrapper : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            RegisterController(builder);
            // ExternallyOwned stops Autofac from disposing the controller; the controller disposes
            // its own view context in OnDispose.
            builder.RegisterType<OneConnectLoginToNewUserServiceController>().As<OneConnectLoginController>().ExternallyOwned();
        }

        private static void RegisterController(ContainerBuilder builder)
        {
            builder.RegisterType<ConnectToOneConnectBinder>().As<IConnectToLoginModeBinder>();
        }
    }
}
