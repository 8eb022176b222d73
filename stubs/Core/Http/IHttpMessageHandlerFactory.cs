// Stand-in for the framework's HTTP handler factory contract (Core.Http): makes the message handlers that
// the program's HTTP clients send through.
using System;
using System.Net.Http;

namespace Core.Http
{
    public interface IHttpMessageHandlerFactory
    {
        event Action<string> HandlerTypeChanged;
        bool IsProxySupported { get; }
        HttpMessageHandler Create();
        void SetHandlerType(string handlerType);
    }

    /// <summary>Lets the app adjust each new platform handler before it is used.</summary>
    public interface IHttpClientHandlerConfigurator
    {
        void Configure(Xamarin.Android.Net.AndroidClientHandler handler);
    }
}
