/*
 * Registers the default transport services with Autofac. The HTTP and WebSocket observers are
 * no-op implementations, created new for each resolve. The transport factory, the WebSocket
 * connector and the HTTP communicator are each registered as a single instance, so every transport
 * the factory creates shares one connector.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using IXTALOR.WebSockets;
using IXTALOR.WebSockets.Connectors.Standard;
using IXTALOR.Transports;

namespace BRITEVEX.Ixtalor
{
    public class DefaultIxtalorBootstrappModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder container)
        {
            container.RegisterType<NullHttpCommunicatorObserver>().As<IHttpCommunicatorObserver>();
            container.RegisterType<NullWebSocketConnectorObserver>().As<IWebSocketConnectorObserver>();

            // Autofac can fill the factory's optional cancellation delay from its parameter
            // default, because no int is registered here.
            container.RegisterType<DefaultTransportFactory>().As<ITransportFactory>().SingleInstance();
            container.RegisterType<DefaultWebSocketConnector>().As<IWebSocketConnector>().SingleInstance();

            container.RegisterType<HttpCommunicator>().SingleInstance();
        }
    }
}
