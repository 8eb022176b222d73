/*
 * ClientErrorException subtype that adds no fields; handlers identify it purely by its type.
 */
using System;

namespace BRITEVEX.Authentication.Exceptions
{
    public class UnsupportedClientVersionException : ClientErrorException
    {
        public UnsupportedClientVersionException(string message) : base(message)
        {
        }

        public UnsupportedClientVersionException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
