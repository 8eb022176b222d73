// Stand-in for the framework's canvas factories (SF.Common.View.CanvasFactory.CanvasFactoryProvider): the screen
// controllers that have canvases (the slot machines' screens) are not in this program, so no factory is up.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.View.CanvasFactory
{
    public class CanvasFactoryProvider : ICanvasFactoryProvider
    {
        public ICanvasFactory ResolveFactory(string name) => null;
    }

    public class CanvasFactoryProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CanvasFactoryProvider>().As<ICanvasFactoryProvider>().SingleInstance();
        }
    }
}
