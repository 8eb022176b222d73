// Stand-in for the messaging library's error for a message that cannot be parsed or converted.
using System;

namespace Messaging.Errors
{
    public class MessageConvertException : Exception
    {
        public MessageConvertException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
