/*
 * OdnoklassnikiException subtype that carries only a message, or a message with an inner
 * exception, and adds no state of its own.
 */
using System;
using Odnoklassniki.Api.Exceptions;

namespace Odnoklassniki.Old.Exceptions
{
    public class OdnoklassnikiNoInternetException : OdnoklassnikiException
    {
        public OdnoklassnikiNoInternetException(string message) : base(message)
        { }

        public OdnoklassnikiNoInternetException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
