using Autofac;
using Autofac.Core;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.OneConnect.Connect;
using BRITEVEX.Authentication.OneConnect.Connect.Flow;
using BRITEVEX.Authentication.OneConnect.Flow;
using BRITEVEX.Authentication.OneConnect.Registration;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Mobile.Authentication.OneConnect;

namespace BRITEVEX.Authentication.OneConnect
{
    /// <summary>
    /// The OneConnect sign-in's services, which 068's OneConnect adapter composes: on top of the shared authentication
    /// and connect flows, its registration and connect services, their response processors and the flows (the
    /// sign-in flow named "one-auth-flow-service", which the adapter wraps), then the calls to the server
    /// (OneConnectMobileAuthenticationModule), since the adapter composes this module itself.
    /// </summary>
    public class OneConnectAuthenticationModule : IModuleBootstrapper
    {
        /// <summary>The flow by name, for the module that wraps it (068's adapter).</summary>
        public const string OneConnectAuthFlowService = "one-auth-flow-service";

        private const string OneConnectRegistrationService = "one-reg-service";
        private const string OneConnectConnectService = "one-connect-service";

        public virtual void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OneConnectRegistrationService>().Named<IRegistrationService>(OneConnectRegistrationService);
            builder.RegisterType<OneConnectAuthenticationFlow>()
                .Named<IOneConnectAuthenticationFlow>(OneConnectAuthFlowService)
                .As<IOneConnectAuthenticationFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IRegistrationService>(OneConnectRegistrationService));
            builder.RegisterType<OneConnectRegisterResponseProcessor>().As<IOneConnectRegisterResponseProcessor>();

            builder.RegisterType<OneConnectConnectService>().Named<IConnectService>(OneConnectConnectService);
            builder.RegisterType<OneConnectConnectFlow>()
                .As<IOneConnectConnectFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IConnectService>(OneConnectConnectService));
            builder.RegisterType<OneConnectConnectResponseProcessor>().As<IOneConnectConnectResponseProcessor>();

            builder.RegisterModule(new OneConnectMobileAuthenticationModule());
        }
    }
}
