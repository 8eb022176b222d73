/*
 * Subclass of MailRuException with the standard constructors, so a catch on the base type also
 * covers it.
 */
using System;

namespace MailRu.Exceptions
{
    public class MailRuContractException : MailRuException
    {
        public MailRuContractException()
        {
        }

        public MailRuContractException(string message) : base(message)
        {
        }

        public MailRuContractException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
