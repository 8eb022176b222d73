// Stand-in for the framework's request command registration (BRITEVEX.EventBusExtensions.RequestCommands,
// RegisterCommand on a container builder): once the container is built, the bus answers requests on the topic and
// event with the command; each request gets a new command, made in the signed-in session's scope while there is one
// (where the player's services are), else in the container.
using Autofac;
using BRITEVEX.Orchestrator.Registration;
using EventBus;
using EventBus.Events.Data;

namespace BRITEVEX.EventBusExtensions.RequestCommands
{
    public static class RequestCommandRegistrationExtensions
    {
        public static ContainerBuilder RegisterCommand<TArg, TResponse, TCommand>(this ContainerBuilder builder, string topic, string eventName)
            where TArg : IFastDeserializable, new()
            where TResponse : IFastSerializable
            where TCommand : IEventBusRequestCommand<TArg, TResponse>
        {
            builder.RegisterType<TCommand>();
            builder.RegisterBuildCallback(container =>
            {
                var orchestrator = container.Resolve<IModulesOrchestrator>();
                container.Resolve<EventBusService>().SubscribeRequest<TArg, TResponse>(topic, eventName,
                    (arg, cancellation) => orchestrator.ComponentContext.Resolve<TCommand>().Execute(arg, cancellation));
            });
            return builder;
        }
    }
}
