/*
 * Derives from Core.AppException, not ClientErrorException, so handlers that catch client errors
 * do not catch it.
 */
using System;

namespace BRITEVEX.Authentication.Exceptions
{
    public class ServerErrorException : Core.AppException
    {
        public ServerErrorException(string message) : base(message)
        {
        }

        public ServerErrorException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
