// Stand-in for the real-time library's (IXTALOR) message coder contract: transport messages to and from payloads.
using System;

namespace IXTALOR.Serialization
{
    /// <summary>Errors are thrown as MessageCoderException.</summary>
    public interface IMessageCoder<TPayload>
    {
        TPayload Encode(object message);

        object Decode(TPayload payload, Type type);
    }
}
