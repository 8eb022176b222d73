/*
 * Registers the Apple sign-in wrapper flow with Autofac as the default
 * IAppleSignInAuthenticationFlow.
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.AppleSignIn.Flow;
using BRITEVEX.Mobile.Authentication.Adapter.AppleSignIn.Flow;

namespace BRITEVEX.Mobile.Authentication.Adapter.AppleSignIn
{
    public class AppleSignInMobileAdapterAuthenticationModule : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            // The wrapper's own flow argument comes from the "applesignin-auth-flow" named
            // registration; otherwise Autofac would try to resolve the wrapper into itself.
            builder.RegisterType<ConnectWithStandaloneAfterAuthentication>()
                .WithParameter(ResolvedParameter.ForNamed<IAppleSignInAuthenticationFlow>(
                    "applesignin-auth-flow"))
                .As<IAppleSignInAuthenticationFlow>();
        }
    }
}
