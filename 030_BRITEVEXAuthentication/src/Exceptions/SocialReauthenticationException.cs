/*
 * Client error type with a message constructor and a message-plus-inner-exception constructor; it
 * adds no data, only a distinct type to catch.
 */
using System;

namespace BRITEVEX.Authentication.Exceptions
{
    public class SocialReauthenticationException : ClientErrorException
    {
        public SocialReauthenticationException(string message) : base(message)
        {
        }

        public SocialReauthenticationException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
