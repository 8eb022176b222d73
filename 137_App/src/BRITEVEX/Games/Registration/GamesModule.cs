/*
 * Registers the games services with Autofac. The repository lives once per app. The API, the
 * machines service and the badges service live once per "Authenticated" lifetime scope, with the
 * API wrapped by a default-list decorator. Bus binders and the machines-by-type command link them
 * to the event bus.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Games.API.Api;
using BRITEVEX.Games.API.Games;
using BRITEVEX.Games.API.Overlay;
using BRITEVEX.Games.API.Service;
using BRITEVEX.Games.Api;
using BRITEVEX.Games.Builder;
using BRITEVEX.Games.Commands;
using BRITEVEX.Games.Commands.Badges;
using BRITEVEX.Games.Commands.UpdateMachines;
using BRITEVEX.Games.Contracts;
using BRITEVEX.Games.Overlay;
using BRITEVEX.Games.Service;
using BRITEVEX.Games.Settings;
using EventBus.Events.Data;
using EventBus.Extensions.Commands;

namespace BRITEVEX.Games.Registration
{
    /// <summary>
    /// The games (124): the program's games repository; the machines service's calls for the signed-in session, with the
    /// default lobby list for new players when the lobby request fails; the machines and badges services and their bus
    /// commands; the icon and banner overlay resolvers.
    /// </summary>
    public class GamesModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // SingleInstance makes every resolve share one provider, and with it one repository,
            // across sessions.
            builder.RegisterType<GamesProvider>().As<IGamesProvider>().SingleInstance();

            // Resolving these outside a lifetime scope tagged "Authenticated" makes Autofac throw;
            // inside one, each such scope gets its own instance.
            builder.RegisterType<MachinesApi>().As<IMachinesApi>().InstancePerMatchingLifetimeScope("Authenticated");
            // Every IMachinesApi resolve returns MachinesDefaultListApi, which receives the
            // MachinesApi above as its inner instance.
            builder.RegisterDecorator<MachinesDefaultListApi, IMachinesApi>();
            builder.RegisterType<MachinesDefaultListSettings>();
            builder.RegisterType<MachinesModelBuilder>().As<IMachinesModelBuilder>();
            builder.RegisterType<MachinesService>().As<IMachinesService>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<MachinesBadgesModelBuilder>().As<IMachinesBadgesModelBuilder>();
            builder.RegisterType<MachinesBadgesService>().As<IMachinesBadgesService>().InstancePerMatchingLifetimeScope("Authenticated");

            builder.RegisterType<UpdateMachinesCommand>();
            builder.RegisterType<UpdateMachinesBadgesCommand>();
            // Both binders are registered under IEventBusCommandsBinder, so a collection resolve
            // of that interface yields both.
            builder.RegisterType<MachinesServiceEventBinder>().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterType<MachinesBadgesCommandBinder>().As<IEventBusCommandsBinder>().SingleInstance();
            builder.RegisterCommand<UpdateMachinesByTypeCommandParams, UnitSerializable, UpdateMachinesEventBusCommand>(
                EventBusContractsTopics.SMMachinesTopic, EventBusContractsEvents.UpdateMachinesByGroupIdNotification);

            builder.RegisterType<GameIconOverlayResolver>().As<IGameIconOverlayResolver>();
            builder.RegisterType<ArenaBannerOverlayResolver>().As<IArenaBannerOverlayResolver>();
        }
    }
}
