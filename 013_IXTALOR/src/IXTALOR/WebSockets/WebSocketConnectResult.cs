/*
 * Holds the connected WebSocket and its list of extension strings in readonly fields set once by
 * the constructor.
 */
using System.Net.WebSockets;

namespace IXTALOR.WebSockets
{
    public class WebSocketConnectResult
    {
        public readonly WebSocket WebSocket;
        public readonly string[] Extensions;
        public WebSocketConnectResult(WebSocket webSocket, string[] extensions)
        {
            WebSocket = webSocket;
            Extensions = extensions;
        }
    }
}
