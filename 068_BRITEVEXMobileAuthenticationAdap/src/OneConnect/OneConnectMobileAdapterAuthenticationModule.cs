/*
 * Registers the OneConnect authentication module, then the connect-before-authentication wrapper
 * as the default IOneConnectAuthenticationFlow, fed by the flow named "one-auth-flow-service".
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Authentication.OneConnect;
using BRITEVEX.Authentication.OneConnect.Flow;
using BRITEVEX.Mobile.Authentication.Adapter.OneConnect.Flow;

namespace BRITEVEX.Mobile.Authentication.Adapter.OneConnect
{
    public class OneConnectMobileAdapterAuthenticationModule : IModuleBootstrapper
    {
        public virtual void Register(ContainerBuilder builder)
        {
            // Runs before the wrapper registration, so Autofac's last-registration-wins default
            // leaves the wrapper ahead of any unnamed IOneConnectAuthenticationFlow the module
            // adds.
            RegisterOneConnectAdapters(builder);

            builder.RegisterType<ConnectWithStandaloneBeforeAuthentication>()
                .WithParameter(
                    ResolvedParameter.ForNamed<IOneConnectAuthenticationFlow>("one-auth-flow-service"))
                .As<IOneConnectAuthenticationFlow>();
        }

        private static void RegisterOneConnectAdapters(ContainerBuilder builder)
        {
            builder.RegisterModule(new OneConnectAuthenticationModule());
        }
    }
}
