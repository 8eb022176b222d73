// Stand-in for the framework's canvas factories (SF.Common.View.CanvasFactory.CanvasFactoryProvider); none of its
// members are used in the build.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace SF.Common.View.CanvasFactory
{
    public class CanvasFactoryProvider : ICanvasFactoryProvider
    {
    }

    public class CanvasFactoryProviderModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<CanvasFactoryProvider>().As<ICanvasFactoryProvider>().SingleInstance();
        }
    }
}
