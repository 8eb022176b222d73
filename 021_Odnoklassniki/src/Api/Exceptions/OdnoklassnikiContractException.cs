/*
 * Exception for contract failures. It derives from OdnoklassnikiException, and its three
 * constructors forward unchanged to the base.
 */
using System;

namespace Odnoklassniki.Api.Exceptions
{
    public class OdnoklassnikiContractException : OdnoklassnikiException
    {
        public OdnoklassnikiContractException()
        {
        }

        public OdnoklassnikiContractException(string message) : base(message)
        {
        }

        public OdnoklassnikiContractException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
