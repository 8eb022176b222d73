/*
 * Registers the Apple sign-in login controller, the secure-storage-backed Apple ID user store, and
 * the binder that lets login screens start Apple sign-in.
 */
using BRITEVEX.AutofacExtensions;
using Autofac;
using BRITEVEX.Mobile.SocialLogin.AppleSignIn.Controller;
using BRITEVEX.Mobile.SocialLogin.AppleSignIn.Storage;
using BRITEVEX.SocialLogin.API.Controller;

namespace BRITEVEX.Mobile.SocialLogin.AppleSignIn.Bootstrap
{
    public class AppleSignInSocialLoginModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The controller is registered as itself so the binder can resolve it by its concrete
            // type.
            builder.RegisterType<AppleSignInLoginController>();
            builder.RegisterType<AppleIdUserStorage>().As<IAppleIdUserStorage>();
            builder.RegisterType<ConnectToAppleIdBinder>().As<IConnectToLoginModeBinder>();
        }
    }
}
