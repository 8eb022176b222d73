/*
 * Client WebSocket contract: set up Options first, then ConnectAsync opens the connection to the
 * given URI.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace IXTALOR.WebSockets
{
    public interface IClientWebSocket : IWebSocket, IDisposable
    {
        IClientWebSocketOptions Options { get; }

        Task ConnectAsync(Uri uri, CancellationToken cancellationToken);
    }
}
