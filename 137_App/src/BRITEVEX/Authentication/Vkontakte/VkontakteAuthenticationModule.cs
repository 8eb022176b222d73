using Autofac;
using Autofac.Core;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Vkontakte.Connect;
using BRITEVEX.Authentication.Vkontakte.Connect.Flow;
using BRITEVEX.Authentication.Vkontakte.Flow;
using BRITEVEX.Authentication.Vkontakte.Registration;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Authentication.Vkontakte
{
    /// <summary>
    /// The Vkontakte sign-in on top of the shared authentication and connect flows: its registration and connect
    /// services, their response processors, the flows and the registration host. Abstract: a platform module (072's
    /// VkontakteMobileAuthenticationModule) derives from it and adds the calls to the server.
    /// </summary>
    public abstract class VkontakteAuthenticationModule : IModuleBootstrapper
    {
        /// <summary>The flow by name, for the modules that wrap it (068's adapter).</summary>
        public const string VkontakteAuthFlowService = "vkontakte-auth-flow";

        private const string VkontakteRegistrationService = "vkontakte-reg-service";
        private const string VkontakteConnectService = "vkontakte-connect-service";

        public virtual void Register(ContainerBuilder builder)
        {
            builder.RegisterType<VkontakteRegistrationHostResolver>().As<IVkontakteRegistrationHostResolver>();

            builder.RegisterType<VkontakteRegistrationService>().Named<IRegistrationService>(VkontakteRegistrationService);
            builder.RegisterType<VkontakteAuthenticationFlow>()
                .Named<IVkontakteAuthenticationFlow>(VkontakteAuthFlowService)
                .As<IVkontakteAuthenticationFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IRegistrationService>(VkontakteRegistrationService));
            builder.RegisterType<VkontakteRegisterResponseProcessor>().As<IVkontakteRegisterResponseProcessor>();

            builder.RegisterType<VkontakteConnectService>().Named<IConnectService>(VkontakteConnectService);
            builder.RegisterType<VkontakteConnectFlow>()
                .As<IVkontakteConnectFlow>()
                .WithParameter(ResolvedParameter.ForNamed<IConnectService>(VkontakteConnectService));
            builder.RegisterType<VkontakteConnectResponseProcessor>().As<IVkontakteConnectResponseProcessor>();
        }
    }
}
