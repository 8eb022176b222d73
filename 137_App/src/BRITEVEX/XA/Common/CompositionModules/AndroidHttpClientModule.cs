using System.Net.Http;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Core.Http;

namespace BRITEVEX.XA.Common.CompositionModules
{
    /// <summary>
    /// The HTTP clients that the social networks' clients make for each request (as Func&lt;HttpClient&gt;): each one sends
    /// through a new handler of the platform's handler factory, and belongs to the caller, which disposes it.
    /// </summary>
    public class AndroidHttpClientModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.Register(c => new HttpClient(c.Resolve<IHttpMessageHandlerFactory>().Create()))
                .ExternallyOwned();
        }
    }
}
