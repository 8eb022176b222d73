// Stand-in for the messaging library's typed message handed to subscribers.
namespace Messaging
{
    public class Message<TPayload>
    {
        public Message(string messageId, string messageType, TPayload payload)
        {
            MessageId = messageId;
            MessageType = messageType;
            Payload = payload;
        }

        public string MessageId { get; }
        public string MessageType { get; }
        public TPayload Payload { get; }
    }
}
