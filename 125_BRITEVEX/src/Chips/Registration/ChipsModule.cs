/*
 * Registers the chips feature's request command, starter, root controller, service and API with
 * Autofac.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.Chips.Commands;
using BRITEVEX.Chips.Contracts;
using BRITEVEX.Chips.Service;
using BRITEVEX.EventBusExtensions.RequestCommands;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Chips.Net.API;

namespace BRITEVEX.Chips.Registration
{
        public class ChipsModule : IModuleBootstrapper
        {
                public void Register(ContainerBuilder builder)
                {
                        // Serves "GetPrizePoolData" requests on the "BRITEVEX.Chips" channel through
                        // GetChipsPrizePoolCommand.
                        builder.RegisterCommand<RequestPrizePoolDto, ResponsePrizePoolDto, GetChipsPrizePoolCommand>("BRITEVEX.Chips", "GetPrizePoolData");

                        // One starter for the whole container, exposed only as
                        // IFeatureModuleStartable.
                        builder.RegisterType<ChipsStarter>().As<IFeatureModuleStartable>().SingleInstance();
                        // ExternallyOwned stops Autofac from disposing the controller; its own
                        // OnDispose releases the bus subscriptions.
                        builder.RegisterType<ChipsRootController>().ExternallyOwned();
                        // One service per lifetime scope tagged "Authenticated", so the messenger
                        // subscriptions its constructor opens exist once per such scope; Autofac
                        // throws when it is resolved outside such a scope.
                        builder.RegisterType<ChipsService>().As<IChipsService>().InstancePerMatchingLifetimeScope("Authenticated");
                        builder.RegisterType<ChipsApi>().As<IChipsApi>().InstancePerMatchingLifetimeScope("Authenticated");
                }
        }
}
