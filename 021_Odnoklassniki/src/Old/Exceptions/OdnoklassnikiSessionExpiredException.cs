/*
 * OdnoklassnikiException subtype with no state of its own; its three constructors pass nothing, a
 * message, or a message and an inner exception to the base.
 */
using System;
using Odnoklassniki.Api.Exceptions;

namespace Odnoklassniki.Old.Exceptions
{
    public class OdnoklassnikiSessionExpiredException : OdnoklassnikiException
    {
        public OdnoklassnikiSessionExpiredException()
        { }

        public OdnoklassnikiSessionExpiredException(string message) : base(message)
        { }

        public OdnoklassnikiSessionExpiredException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
