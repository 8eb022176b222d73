// Stand-in for the framework's canvas factories (SF.Common.View.CanvasFactory.CanvasFactoryProvider): the canvases the screen
// controllers register by id (a machine's screens), resolved by that id; none for an id not registered (or taken back).
using System.Collections.Concurrent;
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Shared.GameMode;

namespace SF.Common.View.CanvasFactory
{
    public class CanvasFactoryProvider : ICanvasFactoryProvider, ICanvasFactoryRegister
    {
        private readonly ConcurrentDictionary<string, ICanvasFactory> _factories = new ConcurrentDictionary<string, ICanvasFactory>();

        public ICanvasFactory ResolveFactory(string name) => _factories.TryGetValue(name, out var factory) ? factory : null;

        public void RegisterFactoryWithId(string id, ICanvasFactory factory)
        {
            _factories[id] = factory;
        }

        public void UnRegisterFactory(string id)
        {
            _factories.TryRemove(id, out _);
        }
    }

    public class CanvasFactoryProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CanvasFactoryProvider>().As<ICanvasFactoryProvider>().As<ICanvasFactoryRegister>().SingleInstance();
        }
    }
}
