/*
 * Subclass of MailRuException with the standard constructors, so it can be caught alone or through
 * the base type.
 */
using System;

namespace MailRu.Exceptions
{
    public class MailRuHttpRequestException : MailRuException
    {
        public MailRuHttpRequestException()
        {
        }

        public MailRuHttpRequestException(string message) : base(message)
        {
        }

        public MailRuHttpRequestException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
