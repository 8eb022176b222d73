// Stand-in for the messaging library's converter contract: raw message to id, kind and typed payload.
using System;

namespace Messaging
{
    /// <summary>Each method throws MessageConvertException when the message cannot be converted.</summary>
    public interface IMessageConverter<TRawMessage, TRawPayload>
    {
        ParsedRawMessage<TRawMessage, TRawPayload> GetParsedRawMessage(TRawMessage rawMessage);

        TPayload GetPayload<TPayload>(ParsedRawMessage<TRawMessage, TRawPayload> parsedRawMessage);

        /// <summary>An instance of messageType (a Message&lt;payloadType&gt;) carrying the converted payload.</summary>
        object GetMessageObject(ParsedRawMessage<TRawMessage, TRawPayload> parsedRawMessage, Type payloadType,
            Type messageType);
    }
}
