/*
 * Makes the Vkontakte connect-before-authentication wrapper the default
 * IVkontakteAuthenticationFlow, wrapping the flow named "vkontakte-auth-flow".
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.Vkontakte.Flow;
using BRITEVEX.Mobile.Authentication.Adapter.Vkontakte.Flow;

namespace BRITEVEX.Mobile.Authentication.Adapter.Vkontakte
{
    public class VkontakteMobileAdapterAuthenticationModule : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            // The named parameter gives the wrapper the inner flow, not itself, which would
            // otherwise form a cycle that Autofac rejects.
            builder.RegisterType<ConnectWithStandaloneBeforeAuthentication>()
                .WithParameter(ResolvedParameter.ForNamed<IVkontakteAuthenticationFlow>("vkontakte-auth-flow"))
                .As<IVkontakteAuthenticationFlow>();
        }
    }
}
