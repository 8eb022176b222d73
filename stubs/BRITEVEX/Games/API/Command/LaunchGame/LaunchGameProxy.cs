// Stand-in for the framework's game launch proxy (BRITEVEX.Games.API.Command.LaunchGame.LaunchGameProxy): sends the launch
// command ("BRITEVEX.Machines:MachinesActivity"/"LaunchGame") that the machines part binds, over the bus (003's
// EventBusCommandsProxy), and waits for its reply.
using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;
using EventBus;
using EventBus.Extensions.Commands;
using EventBus.Extensions.RemoteApi;

namespace BRITEVEX.Games.API.Command.LaunchGame
{
    public class LaunchGameProxy : EventBusCommandsProxy<object, LaunchGameParams>
    {
        public LaunchGameProxy(IEventBusService busService, IEnumerable<IEventBusCommandsBinder> bindings,
            IEventBusCommandsFactory factory, EventBusProxyStorage storage)
            : base(busService, bindings, factory, storage)
        {
        }
    }

    public class LaunchGameProxyModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<LaunchGameProxy>().AsSelf();
        }
    }
}
