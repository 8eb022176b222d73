/*
 * Exception for browser-side failures. It derives from OdnoklassnikiException, so one catch of the
 * base type also covers it.
 */
using System;

namespace Odnoklassniki.Api.Exceptions
{
    public class OdnoklassnikiBrowserException : OdnoklassnikiException
    {
        public OdnoklassnikiBrowserException()
        {
        }

        public OdnoklassnikiBrowserException(string message) : base(message)
        {
        }

        public OdnoklassnikiBrowserException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
