// Stand-in for the framework's BRITEVEX.EventBusExtensions.Commands.GenericCommandBinder: the base of a part's command
// binder on one topic; Bind(event).To<Command>().Build() adds the binding that 003's BaseCommandBinder subscribes,
// with its reply on the same topic under "<event>Response".
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions.Commands;

namespace BRITEVEX.EventBusExtensions.Commands
{
    public class GenericCommandBinder : BaseCommandBinder
    {
        private readonly List<CommandBinding> _bindings = new List<CommandBinding>();
        private readonly string _topic;

        public GenericCommandBinder(IEventBusSubscriber subscriber, string topic) : base(subscriber)
        {
            _topic = topic;
        }

        public override IEnumerable<CommandBinding> Bindings => _bindings;

        protected BindingBuilder Bind(string eventName) => new BindingBuilder(this, eventName);

        public sealed class BindingBuilder
        {
            private readonly GenericCommandBinder _binder;
            private readonly string _eventName;
            private readonly List<Type> _commandTypes = new List<Type>();

            internal BindingBuilder(GenericCommandBinder binder, string eventName)
            {
                _binder = binder;
                _eventName = eventName;
            }

            public BindingBuilder To<TCommand>() where TCommand : IEventBusCommand
            {
                _commandTypes.Add(typeof(TCommand));
                return this;
            }

            public void Build()
            {
                _binder._bindings.Add(new CommandBinding(_binder._topic, _eventName, _commandTypes,
                    new Dictionary<Type, Type>(), _eventName + "Response", false));
            }
        }
    }
}
