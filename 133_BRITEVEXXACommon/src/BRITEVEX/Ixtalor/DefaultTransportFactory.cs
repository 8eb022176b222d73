/*
 * Creates a transport for the requested type. A WebSocket transport gets a new custom client
 * socket that wraps the shared connector, plus the session storage and the receive cancellation
 * delay. A long-polling transport gets only the session storage.
 */
using System;
using IXTALOR;
using IXTALOR.Transports;
using IXTALOR.WebSockets;

namespace BRITEVEX.Ixtalor
{
    public class DefaultTransportFactory : ITransportFactory
    {
        private readonly IWebSocketConnector _webSocketConnector;
        private readonly TimeSpan _webSocketReceiveCancellationDelay;

        public DefaultTransportFactory(
            IWebSocketConnector webSocketConnector,
            int webSocketCancellationDelayMs = 5000)
        {
            _webSocketConnector = webSocketConnector;
            // The delay is given in milliseconds and kept as a TimeSpan. The default of 5000
            // becomes 5 seconds.
            _webSocketReceiveCancellationDelay = TimeSpan.FromMilliseconds(webSocketCancellationDelayMs);
        }

        public ITransport CreateTransport(
            TransportType preferredTransportType,
            ISessionStorage sessionStorage)
        {
            switch (preferredTransportType)
            {
                case TransportType.WebSocket:
                    return new WebSocketTransport(
                        new CustomClientWebSocket(_webSocketConnector),
                        sessionStorage,
                        _webSocketReceiveCancellationDelay);

                case TransportType.LongPolling:
                    return new LongPollingTransport(sessionStorage);
            }

            // Any transport type other than the two handled above throws, instead of falling back
            // to another transport.
            throw new ArgumentOutOfRangeException(nameof(preferredTransportType), preferredTransportType, null);
        }
    }
}
