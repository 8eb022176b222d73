/*
 * Registers the bridge with Autofac. It adds a command handler for
 * "MachineTrackingEventStreamEvent" on the "SM.EventStreamBridge" channel, registers the module
 * starter as a single shared IFeatureModuleStartable, and registers the five controllers the root
 * controller creates.
 */
using BRITEVEX.AutofacExtensions;
using Autofac;
using EventStreamBridge.Controller;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.EventBusExtensions.RequestCommands;
using EventBus.Events.Data;
using EventStreamBridge.Commands;
using EventStreamBridge;
using EventStreamBridge.Contracts;

namespace EventStreamBridge.Registration
{
    public class EventStreamBridgeModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterCommand<EventStreamMachineTrackingEventDto, UnitSerializable,
                MachineTrackingEventStreamEventCommand>("SM.EventStreamBridge", "MachineTrackingEventStreamEvent");

            builder.RegisterType<EventStreamModuleStarter>()
                .As<IFeatureModuleStartable>()
                .SingleInstance();

            // ExternallyOwned stops Autofac from disposing these controllers when their lifetime
            // scope ends, so each one is released only through its own dispose path.
            builder.RegisterType<EventStreamRootController>().ExternallyOwned();
            builder.RegisterType<SlotoBucksEventStreamController>().ExternallyOwned();
            builder.RegisterType<SlotoStoriesEventStreamController>().ExternallyOwned();
            builder.RegisterType<DynamicClientMetricController>().ExternallyOwned();
            builder.RegisterType<MachineMetricsController>().ExternallyOwned();
        }
    }
}
