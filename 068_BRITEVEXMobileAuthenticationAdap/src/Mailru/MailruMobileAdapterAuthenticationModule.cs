/*
 * Makes the Mailru connect-before-authentication wrapper the default IMailruAuthenticationFlow,
 * wrapping the flow named "mailru-registration".
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.Mailru.Flow;
using BRITEVEX.Mobile.Authentication.Adapter.Mailru.Flow;

namespace BRITEVEX.Mobile.Authentication.Adapter.Mailru
{
    public class MailruMobileAdapterAuthenticationModule : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            // Taking the inner flow by name stops Autofac from resolving the wrapper into its own
            // constructor.
            builder.RegisterType<ConnectWithStandaloneBeforeAuthentication>()
                .WithParameter(ResolvedParameter.ForNamed<IMailruAuthenticationFlow>("mailru-registration"))
                .As<IMailruAuthenticationFlow>();
        }
    }
}
