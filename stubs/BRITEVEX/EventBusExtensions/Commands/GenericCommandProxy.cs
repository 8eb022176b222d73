// Stand-in for the framework's BRITEVEX.EventBusExtensions.Commands.GenericCommandProxy: sends a command bound by any
// part's command binder over the bus and waits for its reply (003's EventBusCommandsProxy with untyped payload and
// result). Made in the lifetime scope it is resolved in, so the commands it sends are made there too.
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;

namespace BRITEVEX.EventBusExtensions.Commands
{
    public class GenericCommandProxy : EventBusCommandsProxy<object, object>
    {
        public GenericCommandProxy(IEventBusService busService, IEnumerable<IEventBusCommandsBinder> bindings,
            IEventBusCommandsFactory factory, EventBusProxyStorage storage)
            : base(busService, bindings, factory, storage)
        {
        }

        /// <summary>Sends the command and gives its reply as the type the caller expects.</summary>
        public async Task<TResult> Execute<TResult, TParam>(string topic, string requestEvent, TParam payload) =>
            (TResult)await Execute(topic, requestEvent, (object)payload);

        /// <summary>Sends the command without a payload and gives its untyped reply.</summary>
        public Task<object> Execute(string topic, string requestEvent) => base.Execute(topic, requestEvent, null);

        /// <summary>Sends the command with a typed payload and gives its untyped reply (as the untyped Execute).</summary>
        public Task<object> Execute<TParam>(string topic, string requestEvent, TParam payload) => base.Execute(topic, requestEvent, payload);

        /// <summary>Sends the command and waits here for its reply, given as the type the caller expects.</summary>
        public TResult ExecuteSync<TResult>(string topic, string requestEvent, object payload) =>
            (TResult)base.Execute(topic, requestEvent, payload).GetAwaiter().GetResult();

        /// <summary>Sends the command without a payload and waits here for its reply.</summary>
        public object ExecuteSync(string topic, string requestEvent) => base.Execute(topic, requestEvent, null).GetAwaiter().GetResult();
    }

    public class GenericCommandProxyModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GenericCommandProxy>().AsSelf();
        }
    }
}
