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

        /// <summary>
        /// The command registered in a feature's own lifetime scope (the scope's tag): the bus answers with it while the
        /// scope lives, each request with a new command made there. With no scope it is the container's, as above.
        /// </summary>
        public static ContainerBuilder RegisterCommand<TArg, TResponse, TCommand>(this ContainerBuilder builder, string topic, string eventName, string scope)
            where TArg : IFastDeserializable, new()
            where TResponse : IFastSerializable
            where TCommand : IEventBusRequestCommand<TArg, TResponse>
        {
            if (scope == null)
                return builder.RegisterCommand<TArg, TResponse, TCommand>(topic, eventName);
            builder.RegisterType<TCommand>();
            builder.Register(c =>
                {
                    var lifetimeScope = c.Resolve<ILifetimeScope>();
                    return c.Resolve<EventBusService>().SubscribeRequest<TArg, TResponse>(topic, eventName,
                        (arg, cancellation) => lifetimeScope.Resolve<TCommand>().Execute(arg, cancellation));
                })
                .As<System.IDisposable>().InstancePerMatchingLifetimeScope(scope).AutoActivate();
            return builder;
        }
    }
}
