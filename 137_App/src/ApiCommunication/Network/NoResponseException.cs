using System;
using System.Net;

namespace ApiCommunication.Network
{
    /// <summary>
    /// The server gave no usable answer: no connection, or an unsuccessful HTTP status (StatusCode).
    /// </summary>
    public class NoResponseException : Exception
    {
        public NoResponseException(string message) : base(message)
        {
        }

        public NoResponseException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public NoResponseException(string message, HttpStatusCode statusCode) : base(message)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode? StatusCode { get; }

        /// <summary>True when the request got no answer at all (it failed on this side), false when the server answered.</summary>
        public bool IsLocal => StatusCode == null;
    }
}
