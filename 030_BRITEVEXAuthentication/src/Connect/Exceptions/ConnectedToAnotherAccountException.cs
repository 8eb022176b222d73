/*
 * Exception type derived from ClientErrorException, with a message-only constructor and a
 * message-plus-inner-exception constructor; catch sites tell this case apart by its type.
 */
using System;
using BRITEVEX.Authentication.Exceptions;

namespace BRITEVEX.Authentication.Connect.Exceptions
{
    public class ConnectedToAnotherAccountException : ClientErrorException
    {
        public ConnectedToAnotherAccountException(string message) : base(message)
        {
        }

        public ConnectedToAnotherAccountException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
