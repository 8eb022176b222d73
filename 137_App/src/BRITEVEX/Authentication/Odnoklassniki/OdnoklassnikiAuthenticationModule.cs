using Autofac;
using Autofac.Core;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Odnoklassniki.Connect;
using BRITEVEX.Authentication.Odnoklassniki.Connect.Flow;
using BRITEVEX.Authentication.Odnoklassniki.Flow;
using BRITEVEX.Authentication.Odnoklassniki.Registration;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Authentication.Odnoklassniki
{
    /// <summary>
    /// The Odnoklassniki sign-in on top of the shared authentication and connect flows: its registration and connect
    /// services, their response processors, the flows and the registration host. Abstract: a platform module (071's
    /// OdnoklassnikiMobileAuthenticationModule) derives from it and adds the calls to the server.
    /// </summary>
    public abstract class OdnoklassnikiAuthenticationModule : IModuleBootstrapper
    {
        /// <summary>The flow by name, for the modules that wrap it (068's adapter).</summary>
        public const string OdnoklassnikiAuthFlowService = "odnoklassniki-auth-flow";

        private const string OdnoklassnikiRegistrationService = "odnoklassniki-reg-service";
        private const string OdnoklassnikiConnectService = "odnoklassniki-connect-service";

        public virtual void Register(ContainerBuilder builder)
        {
            builder.RegisterType<OdnoklassnikiRegistrationHostResolver>().As<IOdnoklassnikiRegistrationHostResolver>();

            builder.RegisterType<OdnoklassnikiRegistrationService>().Named<IRegistrationService>(OdnoklassnikiRegistrationService);
            builder.RegisterType<OdnoklassnikiAuthenticationFlow>()
                .Named<IOdnoklassnikiAuthenticationFlow>(OdnoklassnikiAuthFlowService)
                .As<IOdnoklassnikiAuthenticationFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IRegistrationService>(OdnoklassnikiRegistrationService));
            builder.RegisterType<OdnoklassnikiRegisterResponseProcessor>().As<IOdnoklassnikiRegisterResponseProcessor>();

            builder.RegisterType<OdnoklassnikiConnectService>().Named<IConnectService>(OdnoklassnikiConnectService);
            builder.RegisterType<OdnoklassnikiConnectFlow>()
                .As<IOdnoklassnikiConnectFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IConnectService>(OdnoklassnikiConnectService));
            builder.RegisterType<OdnoklassnikiConnectResponseProcessor>().As<IOdnoklassnikiConnectResponseProcessor>();
        }
    }
}
