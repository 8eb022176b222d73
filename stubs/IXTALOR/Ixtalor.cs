// Stand-in for the maker's real-time client library (IXTALOR): its logging, transports and the standard
// WebSocket connector, which connects with .NET's ClientWebSocket.
using System;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using IXTALOR.WebSockets;

namespace IXTALOR.Log
{
    public class Logger
    {
        private readonly XLog.Logger _log;

        internal Logger(string name)
        {
            _log = XLog.LogManager.Default.GetLogger(name);
        }

        public void Info(string message, Exception e = null) => _log.Info(message, e);
        public void Error(string message, Exception e = null) => _log.Error(message, e);
    }

    public static class LogManager
    {
        public static Logger GetLogger(string name) => new Logger(name);
    }
}

namespace IXTALOR.Transports
{
    public enum TransportType
    {
        LongPolling,
        WebSocket
    }

    public interface ISessionStorage
    {
    }

    public interface ITransport
    {
        TransportType Type { get; }
    }

    public interface ITransportFactory
    {
        ITransport CreateTransport(TransportType preferredTransportType, ISessionStorage sessionStorage);
    }

    /// <summary>A client web socket opened through a connector.</summary>
    public class CustomClientWebSocket
    {
        private readonly IWebSocketConnector _connector;

        public CustomClientWebSocket(IWebSocketConnector connector)
        {
            _connector = connector;
        }

        public Task<WebSocketConnectResult> Connect(Uri uri, IClientWebSocketOptions options, CancellationToken token) =>
            _connector.Connect(uri, options, token);
    }

    public class WebSocketTransport : ITransport
    {
        public WebSocketTransport(CustomClientWebSocket socket, ISessionStorage sessionStorage, TimeSpan receiveCancellationDelay)
        {
            Socket = socket;
            SessionStorage = sessionStorage;
            ReceiveCancellationDelay = receiveCancellationDelay;
        }

        public CustomClientWebSocket Socket { get; }
        public ISessionStorage SessionStorage { get; }
        public TimeSpan ReceiveCancellationDelay { get; }
        public TransportType Type => TransportType.WebSocket;
    }

    public class LongPollingTransport : ITransport
    {
        public LongPollingTransport(ISessionStorage sessionStorage)
        {
            SessionStorage = sessionStorage;
        }

        public ISessionStorage SessionStorage { get; }
        public TransportType Type => TransportType.LongPolling;
    }

    public interface IHttpCommunicatorObserver
    {
        void Error(string message, Exception e = null);
    }

    public class NullHttpCommunicatorObserver : IHttpCommunicatorObserver
    {
        public void Error(string message, Exception e = null) { }
    }

    /// <summary>Sends the real-time layer's HTTP requests; failures go to the observer.</summary>
    public class HttpCommunicator
    {
        private readonly IHttpCommunicatorObserver _observer;

        public HttpCommunicator(IHttpCommunicatorObserver observer)
        {
            _observer = observer;
        }
    }
}

namespace IXTALOR.WebSockets.Connectors.Standard
{
    /// <summary>Connects with ClientWebSocket; a failed connect is reported to the observer and rethrown.</summary>
    public class DefaultWebSocketConnector : IWebSocketConnector
    {
        private readonly IWebSocketConnectorObserver _observer;

        public DefaultWebSocketConnector(IWebSocketConnectorObserver observer)
        {
            _observer = observer;
        }

        public async Task<WebSocketConnectResult> Connect(Uri uri, IClientWebSocketOptions options, CancellationToken cancellationToken)
        {
            var socket = new ClientWebSocket();
            foreach (var subProtocol in options.RequestedSubProtocols)
                socket.Options.AddSubProtocol(subProtocol);
            if (options.Proxy != null)
                socket.Options.Proxy = options.Proxy;
            if (options.Cookies != null)
                socket.Options.Cookies = options.Cookies;
            if (options.Credentials != null)
                socket.Options.Credentials = options.Credentials;
            if (options.ClientCertificates != null)
                socket.Options.ClientCertificates = options.ClientCertificates;
            if (options.KeepAliveInterval > TimeSpan.Zero)
                socket.Options.KeepAliveInterval = options.KeepAliveInterval;
            foreach (var name in options.RequestHeaders.AllKeys)
                socket.Options.SetRequestHeader(name, options.RequestHeaders[name]);
            try
            {
                await socket.ConnectAsync(uri, cancellationToken);
            }
            catch (Exception e)
            {
                _observer.Error(WebSocketConnectError.HandshakeFailed, uri.ToString(), e);
                socket.Dispose();
                throw;
            }
            return new WebSocketConnectResult(socket, options.NegotiatedExtensions.ToArray());
        }
    }
}
