/*
 * Resolve builds every command of a binding from the lifetime scope up front, passing the
 * binding's reply address to each as a typed parameter. A single command with no error handlers is
 * returned as is and replies by itself. Anything else is wrapped in a CommandChain. The chain
 * keeps the factory so that it can resolve an error handler from the same scope only once a
 * command fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using EventBus.Extensions.RemoteApi;

namespace EventBus.Extensions.Commands
{
    /// <summary>
    /// Makes the command of a binding from the container, with the binding's reply address. A binding
    /// of one command replies when that command completes; a binding of several runs them in sequence
    /// or in parallel, hands an error to the handler bound to its type, and replies with the last
    /// command's result once all are done.
    /// </summary>
    public class EventBusCommandsFactory : IEventBusCommandsFactory
    {
        private readonly ILifetimeScope _scope;

        public EventBusCommandsFactory(ILifetimeScope scope)
        {
            _scope = scope;
        }

        public IEventBusCommand Resolve(CommandBinding binding, ResponseWithTopic withTopic)
        {
            var commands = binding.CommandTypes.Select(type => CreateCommand(type, withTopic)).ToList();
            // A lone command that has error handlers still gets a chain, because only the chain
            // catches errors and routes them to a handler.
            if (commands.Count == 1 && binding.ErrorHandlers.Count == 0)
            {
                commands[0].RaiseEventOnComplete = true;
                return commands[0];
            }
            return new CommandChain(commands, binding, withTopic, _scope.Resolve<IEventBusService>(), this);
        }

        private IEventBusCommand CreateCommand(Type type, ResponseWithTopic withTopic) =>
            (IEventBusCommand)_scope.Resolve(type, new TypedParameter(typeof(ResponseWithTopic), withTopic));

        private IEventBusErrorHandler CreateErrorHandler(CommandBinding binding, Exception error)
        {
            // Pairs are tried in the binding's order and IsInstanceOfType also matches subclasses,
            // so the first pair whose key is a base type of the error wins.
            var handlerType = binding.ErrorHandlers.Where(pair => pair.Key.IsInstanceOfType(error)).Select(pair => pair.Value).FirstOrDefault();
            return handlerType == null ? null : (IEventBusErrorHandler)_scope.Resolve(handlerType);
        }

        private sealed class CommandChain : IEventBusCommand
        {
            private readonly IReadOnlyList<IEventBusCommand> _commands;
            private readonly CommandBinding _binding;
            private readonly ResponseWithTopic _withTopic;
            private readonly IEventBusService _busService;
            private readonly EventBusCommandsFactory _factory;

            public CommandChain(IReadOnlyList<IEventBusCommand> commands, CommandBinding binding, ResponseWithTopic withTopic,
                IEventBusService busService, EventBusCommandsFactory factory)
            {
                _commands = commands;
                _binding = binding;
                _withTopic = withTopic;
                _busService = busService;
                _factory = factory;
            }

            public bool RaiseEventOnComplete { get; set; } = true;
            public string Id { get; set; }
            public object Result { get; set; }

            public async Task Execute(object payLoad)
            {
                try
                {
                    // Sequentially, a failing command stops the rest. In parallel, all of them
                    // run, and awaiting WhenAll rethrows only the first failure.
                    if (_binding.InParallel)
                        await Task.WhenAll(_commands.Select(command => command.Execute(payLoad)));
                    else
                        foreach (var command in _commands)
                            await command.Execute(payLoad);
                    // The result comes from the last command in the binding's list, not from
                    // whichever command finished last.
                    Result = _commands.Last().Result;
                }
                catch (Exception error)
                {
                    var handler = _factory.CreateErrorHandler(_binding, error);
                    if (handler == null)
                        throw;
                    // Once the handler has run, the reply below is still published, carrying the
                    // Result from before the failure (null on a first run).
                    await handler.Execute(payLoad);
                }

                if (RaiseEventOnComplete)
                    _busService.Publish(_withTopic.TopicResponseName, _withTopic.ResponseEventName, new GuidableObject<object>(Result, Id));
            }
        }
    }
}
