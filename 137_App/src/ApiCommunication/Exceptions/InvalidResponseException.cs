using System;

namespace ApiCommunication.Exceptions
{
    /// <summary>
    /// The server answered, but the answer could not be read in the shape the caller asked for.
    /// </summary>
    public class InvalidResponseException : BadResponseException
    {
        public InvalidResponseException(string message) : base(message)
        {
        }

        public InvalidResponseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
