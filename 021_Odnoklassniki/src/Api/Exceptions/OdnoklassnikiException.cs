/*
 * Base exception of this library. The Browser, Contract, HttpRequest, Unauthorized and
 * UserCancelled exceptions all derive from it.
 */
using System;

namespace Odnoklassniki.Api.Exceptions
{
    public class OdnoklassnikiException : Exception
    {
        public OdnoklassnikiException()
        {
        }

        public OdnoklassnikiException(string message) : base(message)
        {
        }

        public OdnoklassnikiException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
