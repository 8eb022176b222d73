/*
 * Extends the standard WebSocketReceiveResult with a flag saying whether the received message was
 * compressed, so a receive loop can report that alongside count, message type, end-of-message and
 * close data.
 */
using System.Net.WebSockets;

namespace IXTALOR.WebSockets
{
    public class ExtWebSocketReceiveResult : WebSocketReceiveResult
    {
        public bool IsCompressed { get; }
        public ExtWebSocketReceiveResult(int count, WebSocketMessageType messageType, bool endOfMessage, bool isCompressed)
            : base(count, messageType, endOfMessage)
        {
            IsCompressed = isCompressed;
        }

        public ExtWebSocketReceiveResult(int count, WebSocketMessageType messageType, bool endOfMessage, bool isCompressed, WebSocketCloseStatus? closeStatus, string closeStatusDescription)
            : base(count, messageType, endOfMessage, closeStatus, closeStatusDescription)
        {
            IsCompressed = isCompressed;
        }

        /// <summary>
        /// Copies count, type, end flag, close status and description from an existing result;
        /// isCompressed is false unless the caller passes it.
        /// </summary>
        public static ExtWebSocketReceiveResult FromWebSocketResult(WebSocketReceiveResult result, bool isCompressed=false)
        {
            return new ExtWebSocketReceiveResult(result.Count, result.MessageType, result.EndOfMessage, isCompressed, result.CloseStatus, result.CloseStatusDescription);
        }
    }
}
