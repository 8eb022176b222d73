/*
 * Opens a WebSocket for a URI using client options, returning the socket with its extension
 * strings.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace IXTALOR.WebSockets
{
    public interface IWebSocketConnector
    {
        Task<WebSocketConnectResult> Connect(Uri uri, IClientWebSocketOptions options, CancellationToken cancellationToken);
    }
}
