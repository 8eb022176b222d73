using System;
using System.Net;

namespace ApiCommunication.Network
{
    /// <summary>
    /// The server gave no usable answer: no connection, or an unsuccessful HTTP status (StatusCode). The machines catch
    /// it by their networking's name of it.
    /// </summary>
    public class NoResponseException : BRITEVEX.Machines.Networking.Model.NoResponseException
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
