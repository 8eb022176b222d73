/*
 * Base for the client-error exception types here. It derives from Core.AppException and forwards
 * the message and inner exception unchanged.
 */
using System;

namespace BRITEVEX.Authentication.Exceptions
{
    public class ClientErrorException : Core.AppException
    {
        public ClientErrorException(string message) : base(message)
        {
        }

        public ClientErrorException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
