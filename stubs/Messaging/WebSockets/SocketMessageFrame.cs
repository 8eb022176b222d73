// Stand-in for the messaging library's wire shapes of its WebSocket transport (server frame and acknowledgement).
namespace Messaging.WebSockets
{
    /// <summary>A server frame; the payload object is read as its JSON text.</summary>
    public class SocketMessageFrame
    {
        public string id;
        public string type;
        public string payload;
    }

    public class SocketAcknowledgeFrame
    {
        public string ack;
    }
}
