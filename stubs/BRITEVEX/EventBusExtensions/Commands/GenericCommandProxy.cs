// Stand-in for the framework's BRITEVEX.EventBusExtensions.Commands.GenericCommandProxy: sends a command bound by any
// part's command binder over the bus and waits for its reply (003's EventBusCommandsProxy with untyped payload and
// result). Made in the lifetime scope it is resolved in, so the commands it sends are made there too.
using System.Collections.Generic;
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
    }

    public class GenericCommandProxyModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<GenericCommandProxy>().AsSelf();
        }
    }
}
