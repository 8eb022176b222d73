using System;

namespace ApiCommunication.Exceptions
{
    /// <summary>
    /// The server answered, but not with an answer the call can use (callers such as 063's loot box service recover
    /// from it); an answer that could not be read (InvalidResponseException) is one.
    /// </summary>
    public class BadResponseException : Exception
    {
        public BadResponseException(string message) : base(message)
        {
        }

        public BadResponseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
