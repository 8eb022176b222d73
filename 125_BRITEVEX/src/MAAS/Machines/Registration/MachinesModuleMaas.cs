/*
 * Autofac module that registers MAAS pipe routing, the game API and network config,
 * request-parameter providers, smart-bet services, bet tokens, and the response conversion and
 * proxy types. Every registration uses InstancePerLifetimeScope, so each lifetime scope shares one
 * instance per registration. PririTix is the only type resolved by name.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Machines.Bind;
using BRITEVEX.MAAS.Core.Networking.API;
using BRITEVEX.MAAS.Core.Networking.Processing;
using BRITEVEX.MAAS.Core.Networking.Provider;
using BRITEVEX.MAAS.Core.Pipe;
using BRITEVEX.MAAS.Machines.Bets;
using BRITEVEX.MAAS.Machines.Bets.Service;
using BRITEVEX.MAAS.Machines.Components;
using BRITEVEX.MAAS.Machines.Config;
using BRITEVEX.MAAS.Machines.RequestParamsProvider;

namespace BRITEVEX.MAAS.Machines.Registration
{
    public class MachinesModuleMaas: IModuleBootstrapper
    {
        /// <summary>
        /// Only adds registrations to the builder; nothing is built or resolved here.
        /// </summary>
        public void Register(ContainerBuilder builder)
        {
            // Resolved by the name "PririTix", not by type. ExternallyOwned means Autofac never
            // disposes it when the scope ends, so whoever resolves it owns its cleanup.
            builder.RegisterType<PririTixMaas>()
                .Named<IPririTix>("PririTix")
                .ExternallyOwned()
                .InstancePerLifetimeScope();

            // Pipe
            builder.RegisterType<PipeRoutingService>().InstancePerLifetimeScope();
            
            // Core Networking
            builder.RegisterType<MaasGameApi>().As<IMaasGameApi>().InstancePerLifetimeScope();
            builder.RegisterType<GameNetworkConfig>().As<IGameNetworkConfig>().InstancePerLifetimeScope();
            
            // Pipe and Networking
            builder.RegisterType<NextPipeCaller>().InstancePerLifetimeScope();
            // Like PipeRoutingService and the converter, proxy, processor and config below, this
            // is registered without As, so it can be resolved only by its concrete type.
            builder.RegisterType<MaasResponseHolder>().InstancePerLifetimeScope();
            
            // Request Params Providers
            builder.RegisterType<SpinRequestParamsProvider>().As<IRequestParamsProvider>().InstancePerLifetimeScope();
            // All seven providers share the IRequestParamsProvider service. Resolving that
            // interface alone returns the last one registered, RouteRequestParamsProvider, while
            // resolving IEnumerable<IRequestParamsProvider> returns all seven in registration
            // order.
            builder.RegisterType<FreeSpinRequestParamsProvider>().As<IRequestParamsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<FreeSpinWithModeRequestParamsProvider>().As<IRequestParamsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<BonusGameRequestParamsProvider>().As<IRequestParamsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ExternalGameCheckParamsProvider>().As<IRequestParamsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<ReSpinRequestParamsProvider>().As<IRequestParamsProvider>().InstancePerLifetimeScope();
            builder.RegisterType<RouteRequestParamsProvider>().As<IRequestParamsProvider>().InstancePerLifetimeScope();
            
            // Smart Bets
            builder.RegisterType<SmartBetsRequestFactory>().As<ISmartBetsRequestFactory>().InstancePerLifetimeScope();
            builder.RegisterType<SmartBetsServiceApi>().As<ISmartBetsServiceApi>().InstancePerLifetimeScope();
            // A single registration exposed under two services, so within one scope the token
            // storage and the token provider are the same BetTokens instance.
            builder.RegisterType<BetTokens>().As<IBetTokenStorage>().As<IBetTokenProvider>().InstancePerLifetimeScope();
            
            // Other specific classes
            builder.RegisterType<MaasToNreResponseConverter>().InstancePerLifetimeScope();
            builder.RegisterType<MaasProxy>().InstancePerLifetimeScope();
            builder.RegisterType<RouterResponseProcessor>().InstancePerLifetimeScope();
            builder.RegisterType<MachineConfig>().InstancePerLifetimeScope();
        }
    }
}
