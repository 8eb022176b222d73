/*
 * Makes the Facebook connect-after-authentication wrapper the default IFacebookAuthenticationFlow,
 * feeding it the inner flow registered under "fb-auth-flow".
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.Facebook.Flow;
using BRITEVEX.Mobile.Authentication.Adapter.Facebook.Flow;

namespace BRITEVEX.Mobile.Authentication.Adapter.Facebook
{
    public class FacebookMobileAdapterAuthenticationModule : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            // Resolving the argument by name keeps the wrapper from depending on itself, which
            // Autofac would reject as circular.
            builder.RegisterType<ConnectWithStandaloneAfterAuthentication>()
                .WithParameter(ResolvedParameter.ForNamed<IFacebookAuthenticationFlow>("fb-auth-flow"))
                .As<IFacebookAuthenticationFlow>();
        }
    }
}
