// Stand-in for the messaging library's parsed raw message: id, kind, the still unconverted payload and the original.
namespace Messaging
{
    public class ParsedRawMessage<TRawMessage, TRawPayload>
    {
        public ParsedRawMessage(string messageId, string messageType, TRawPayload payload, TRawMessage originalMessage)
        {
            MessageId = messageId;
            MessageType = messageType;
            Payload = payload;
            OriginalMessage = originalMessage;
        }

        public string MessageId { get; }
        public string MessageType { get; }
        public TRawPayload Payload { get; }
        public TRawMessage OriginalMessage { get; }

        public override string ToString()
        {
            return OriginalMessage?.ToString() ?? MessageType + " " + MessageId;
        }
    }
}
