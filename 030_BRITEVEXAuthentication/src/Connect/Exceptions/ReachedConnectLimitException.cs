using BRITEVEX.Authentication.Exceptions;
using System;

namespace BRITEVEX.Authentication.Connect.Exceptions
{
    /// <summary>
    /// Exception thrown when the maximum number of account connections has been reached
    /// </summary>
    public class ReachedConnectLimitException : ClientErrorException
    {
        public ReachedConnectLimitException(string message) : base(message)
        {
        }

        /// <summary>
        /// Keeps the original cause as the inner exception, so the underlying failure that hit the
        /// connection limit is preserved.
        /// </summary>
        public ReachedConnectLimitException(string message, Exception inner) : base(message, inner)
        {
        }
    }
} 
