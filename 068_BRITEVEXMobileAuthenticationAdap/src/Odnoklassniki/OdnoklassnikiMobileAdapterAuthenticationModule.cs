/*
 * Makes the Odnoklassniki connect-before-authentication wrapper the default
 * IOdnoklassnikiAuthenticationFlow, with its inner flow taken from "odnoklassniki-auth-flow".
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.Odnoklassniki.Flow;
using BRITEVEX.Mobile.Authentication.Adapter.Odnoklassniki.Flow;

namespace BRITEVEX.Mobile.Authentication.Adapter.Odnoklassniki
{
    public class OdnoklassnikiMobileAdapterAuthenticationModule : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            // Without the named parameter, the wrapper's constructor would ask for the very
            // service it is registered as, a cycle Autofac refuses.
            builder.RegisterType<ConnectWithStandaloneBeforeAuthentication>()
                .WithParameter(ResolvedParameter.ForNamed<IOdnoklassnikiAuthenticationFlow>("odnoklassniki-auth-flow"))
                .As<IOdnoklassnikiAuthenticationFlow>();
        }
    }
}
