// Stand-in for the messaging library's converter of its WebSocket messages: payload JSON text to typed payloads
// through the real-time library's DTO formatter.
using System;
using IXTALOR.Serialization;
using Messaging.Errors;

namespace Messaging.WebSockets
{
    /// <summary>A message without a payload converts to the payload type's default value.</summary>
    public class SocketMessageConverter : IMessageConverter<SocketMessage, string>
    {
        private readonly IDtoFormatter _formatter;

        public SocketMessageConverter(IDtoFormatter formatter)
        {
            _formatter = formatter;
        }

        public ParsedRawMessage<SocketMessage, string> GetParsedRawMessage(SocketMessage rawMessage)
        {
            if (string.IsNullOrEmpty(rawMessage.Type))
            {
                throw new MessageConvertException("The message has no type: " + rawMessage);
            }
            return new ParsedRawMessage<SocketMessage, string>(rawMessage.Id, rawMessage.Type, rawMessage.Payload, rawMessage);
        }

        public TPayload GetPayload<TPayload>(ParsedRawMessage<SocketMessage, string> parsedRawMessage)
        {
            return (TPayload)ConvertPayload(parsedRawMessage, typeof(TPayload));
        }

        public object GetMessageObject(ParsedRawMessage<SocketMessage, string> parsedRawMessage, Type payloadType, Type messageType)
        {
            var payload = ConvertPayload(parsedRawMessage, payloadType);
            return Activator.CreateInstance(messageType, parsedRawMessage.MessageId, parsedRawMessage.MessageType, payload);
        }

        private object ConvertPayload(ParsedRawMessage<SocketMessage, string> parsedRawMessage, Type payloadType)
        {
            if (parsedRawMessage.Payload == null)
            {
                return payloadType.IsValueType ? Activator.CreateInstance(payloadType) : null;
            }
            try
            {
                return _formatter.Deserialize(payloadType, parsedRawMessage.Payload);
            }
            catch (DtoFormatterException e)
            {
                throw new MessageConvertException($"Can't convert the payload of {parsedRawMessage.MessageType} to {payloadType}", e);
            }
        }
    }
}
