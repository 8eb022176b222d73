/*
 * Subtype of UserIsBlockedException, so any handler that catches UserIsBlockedException also
 * catches this type.
 */
using System;

namespace BRITEVEX.Authentication.Exceptions
{
    public class PrasUserIsBlockedException : UserIsBlockedException
    {
        public PrasUserIsBlockedException(string message) : base(message)
        {
        }

        public PrasUserIsBlockedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
