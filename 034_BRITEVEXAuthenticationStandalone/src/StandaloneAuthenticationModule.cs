/*
 * Wires the standalone authentication components into an Autofac container. The registration and
 * connect services are registered only under names. Each flow gets its service by name through
 * ResolvedParameter.ForNamed, so the two IConnectService implementations do not collide. The class
 * is abstract and Register is virtual, so subclasses can extend these registrations.
 */
using Autofac;
using Autofac.Core;
using BRITEVEX.Authentication.Connect;
using BRITEVEX.Authentication.Registration;
using BRITEVEX.Authentication.Standalone.Connect;
using BRITEVEX.Authentication.Standalone.Connect.Flow;
using BRITEVEX.Authentication.Standalone.Flow;
using BRITEVEX.Authentication.Standalone.Registration;
using BRITEVEX.AutofacExtensions;

namespace BRITEVEX.Authentication.Standalone
{
    public abstract class StandaloneAuthenticationModule : IModuleBootstrapper
    {
        /// <summary>
        /// Each name here must match between the named registration and the parameter that injects
        /// it.
        /// </summary>
        private const string RegistrationService = "reg-service";
        private const string ConnectService = "connect-service";
        private const string ForceConnectService = "force-connect-service";

        public virtual void Register(ContainerBuilder builder)
        {
            builder.RegisterType<StandaloneRegistrationHostResolver>().As<IStandaloneRegistrationHostResolver>();

            // A registration made only by name cannot be resolved as plain IRegistrationService.
            // It reaches only the flow that requests it by name below.
            builder.RegisterType<StandaloneRegistrationService>()
                .Named<IRegistrationService>(RegistrationService);

            builder.RegisterType<StandaloneAuthenticationFlow>().As<IStandaloneAuthenticationFlow>().WithParameter(
                ResolvedParameter.ForNamed<IRegistrationService>(RegistrationService)
                );

            builder.RegisterType<StandaloneRegisterResponseProcessor>().As<IStandaloneRegisterResponseProcessor>();

            builder.RegisterType<StandaloneConnectService>()
                .Named<IConnectService>(ConnectService);

            builder.RegisterType<StandaloneConnectFlow>().As<IStandaloneConnectFlow>().WithParameter(
                ResolvedParameter.ForNamed<IConnectService>(ConnectService)
            );

            builder.RegisterType<StandaloneForceConnectService>()
                .Named<IConnectService>(ForceConnectService);

            builder.RegisterType<StandaloneForceConnectFlow>().As<IStandaloneForceConnectFlow>().WithParameter(
                ResolvedParameter.ForNamed<IConnectService>(ForceConnectService)
            );

            builder.RegisterType<StandaloneConnectResponseProcessor>().As<IStandaloneConnectResponseProcessor>();
        }
    }
}
