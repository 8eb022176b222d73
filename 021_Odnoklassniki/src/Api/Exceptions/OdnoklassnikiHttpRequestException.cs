/*
 * Exception for HTTP request failures. It derives from OdnoklassnikiException, so catching the
 * base type also catches it.
 */
using System;

namespace Odnoklassniki.Api.Exceptions
{
    public class OdnoklassnikiHttpRequestException : OdnoklassnikiException
    {
        public OdnoklassnikiHttpRequestException()
        {
        }

        public OdnoklassnikiHttpRequestException(string message) : base(message)
        {
        }

        public OdnoklassnikiHttpRequestException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
