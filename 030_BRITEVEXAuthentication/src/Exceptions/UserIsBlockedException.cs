/*
 * Client error that is also the base of PrasUserIsBlockedException, so catching this type covers
 * both.
 */
using System;

namespace BRITEVEX.Authentication.Exceptions
{
    public class UserIsBlockedException : ClientErrorException
    {
        public UserIsBlockedException(string message) : base(message)
        {
        }

        public UserIsBlockedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
