// Stand-in for the real-time library's (IXTALOR) error of a message coder.
using System;

namespace IXTALOR.Serialization
{
    public class MessageCoderException : Exception
    {
        public MessageCoderException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
