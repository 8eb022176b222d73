using Autofac;
using Autofac.Core;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Mailru.Connect;
using BRITEVEX.Authentication.Mailru.Connect.Flow;
using BRITEVEX.Authentication.Mailru.Flow;
using BRITEVEX.Authentication.Mailru.Registration;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Authentication.Mailru
{
    /// <summary>
    /// The Mail.ru sign-in on top of the shared authentication and connect flows: its registration and connect
    /// services, their response processors and the flows. Abstract: the mobile module (MailruMobileAuthenticationModule)
    /// derives from it and adds the calls to the server.
    /// </summary>
    public abstract class MailruAuthenticationModule : IModuleBootstrapper
    {
        /// <summary>The flow by name, for the module that wraps it (068's adapter).</summary>
        public const string MailruAuthFlowService = "mailru-registration";

        private const string MailruRegistrationService = "mailru-reg-service";
        private const string MailruConnectService = "mailru-connect-service";

        public virtual void Register(ContainerBuilder builder)
        {
            builder.RegisterType<MailruRegistrationService>().Named<IRegistrationService>(MailruRegistrationService);
            builder.RegisterType<MailruAuthenticationFlow>()
                .Named<IMailruAuthenticationFlow>(MailruAuthFlowService)
                .As<IMailruAuthenticationFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IRegistrationService>(MailruRegistrationService));
            builder.RegisterType<MailruRegisterResponseProcessor>().As<IMailruRegisterResponseProcessor>();

            builder.RegisterType<MailruConnectService>().Named<IConnectService>(MailruConnectService);
            builder.RegisterType<MailruConnectFlow>()
                .As<IMailruConnectFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IConnectService>(MailruConnectService));
            builder.RegisterType<MailruConnectResponseProcessor>().As<IMailruConnectResponseProcessor>();
        }
    }
}
