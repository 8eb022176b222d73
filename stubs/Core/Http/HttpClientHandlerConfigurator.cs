// Stand-in for the framework's platform HTTP handler configurator (Core.Http.IHttpClientHandlerConfigurator's
// implementation) and the framework module that registers it for the platform's handler factory (133's
// AndroidHttpClientHandlerFactory): on this host the handler keeps the factory's settings, so there is nothing to change.
using Autofac;
using BRITEVEX.AutofacExtensions;

namespace Core.Http
{
    public class HttpClientHandlerConfigurator : IHttpClientHandlerConfigurator
    {
        public void Configure(Xamarin.Android.Net.AndroidClientHandler handler)
        {
        }
    }

    public class HttpClientHandlerConfiguratorModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<HttpClientHandlerConfigurator>().As<IHttpClientHandlerConfigurator>().SingleInstance();
        }
    }
}
