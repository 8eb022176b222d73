/*
 * OdnoklassnikiException subtype that PostToWallDialogController raises when the wall-post reply
 * holds an error or no type; its constructors only forward to the base.
 */
using System;
using Odnoklassniki.Api.Exceptions;

namespace Odnoklassniki.Old.Exceptions
{
    public class OdnoklassnikiSocialPostException : OdnoklassnikiException
    {
        public OdnoklassnikiSocialPostException()
        { }

        public OdnoklassnikiSocialPostException(string message) : base(message)
        { }

        public OdnoklassnikiSocialPostException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
