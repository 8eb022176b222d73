/*
 * Subclass of MailRuException with the three usual constructors, so it can be caught on its own or
 * through the base type.
 */
using System;

namespace MailRu.Exceptions
{
    public class MailRuBrowserException : MailRuException
    {
        public MailRuBrowserException()
        {
        }

        public MailRuBrowserException(string message) : base(message)
        {
        }

        public MailRuBrowserException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
