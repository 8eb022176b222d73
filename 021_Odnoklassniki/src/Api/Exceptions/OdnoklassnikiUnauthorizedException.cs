/*
 * Exception thrown by OdnoklassnikiFacade when an operation is called before any successful
 * Authorize has stored an authorized API.
 */
using System;

namespace Odnoklassniki.Api.Exceptions
{
    public class OdnoklassnikiUnauthorizedException : OdnoklassnikiException
    {
        public OdnoklassnikiUnauthorizedException()
        {
        }

        public OdnoklassnikiUnauthorizedException(string message) : base(message)
        {
        }

        public OdnoklassnikiUnauthorizedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
