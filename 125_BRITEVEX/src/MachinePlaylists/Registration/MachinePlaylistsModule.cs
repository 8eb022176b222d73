/*
 * Registers the feature's types with Autofac: the starter, root controller, service and API,
 * analytics, builders, asset loader, command binder, init command and view.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.MachinePlaylists.API;
using BRITEVEX.MachinePlaylists.Command;
using BRITEVEX.MachinePlaylists.Controllers;
using BRITEVEX.MachinePlaylists.Model.Builder;
using BRITEVEX.MachinePlaylists.Service;
using BRITEVEX.MachinePlaylists.Service.Analytics;
using BRITEVEX.MachinePlaylists.Service.AssetsLoader;
using BRITEVEX.MachinePlaylists.View;
using BRITEVEX.Orchestrator.Registration;

namespace BRITEVEX.MachinePlaylists.Registration
{
    public class MachinePlaylistsModule: IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // One starter for the whole container, exposed as a feature startable; as externally
            // owned, the container never disposes it.
            builder
                .RegisterType<MachinePlaylistsModuleStarter>()
                .As<IFeatureModuleStartable>()
                .ExternallyOwned()
                .SingleInstance();
            // Externally owned, so whoever builds the controller through the factory is
            // responsible for disposing it.
            builder.RegisterType<MachinePlaylistsRootController>().ExternallyOwned();
            
            // One service per lifetime scope tagged Authenticated; resolving it outside such a
            // scope fails.
            builder.RegisterType<MachinePlaylistsService>().As<IMachinePlaylistsService>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<MachinePlaylistsApi>().As<IMachinePlaylistsApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            // Registrations without a lifetime give a new instance for each resolution.
            builder.RegisterType<MachinePlaylistsAnalytics>().As<IMachinePlaylistsAnalytics>();
            builder.RegisterType<MachinePlaylistsModelBuilder>().As<IMachinePlaylistsModelBuilder>();
            builder.RegisterType<MachinePlaylistViewModelBuilder>().As<IMachinePlaylistViewModelBuilder>();
            
            builder.RegisterType<MachinePlaylistsDynamicAssetsLoader>().As<IMachinePlaylistsDynamicAssetsLoader>();
            
            // A single binder instance, resolvable both as the binder interface and as its own
            // type.
            builder.RegisterType<MachinePlaylistsCommandsBinder>().As<IEventBusCommandsBinder>()
                .AsSelf()
                .SingleInstance();
            
            // Resolvable as its own type and as a generic command.
            builder.RegisterType<InitMachinePlaylistsEventBusCommand>()
                .AsSelf()
                .As<IEventBusCommand>();
            
            builder.RegisterType<MachinePlaylistView>().ExternallyOwned();
        }
    }
}
