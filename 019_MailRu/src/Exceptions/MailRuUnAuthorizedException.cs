/*
 * Thrown by SessionExtension.CheckSession when there is no session at all, that is, when the
 * session reference is null.
 */
using System;

namespace MailRu.Exceptions
{
    public class MailRuUnAuthorizedException : MailRuException
    {
        public MailRuUnAuthorizedException()
        {
        }

        public MailRuUnAuthorizedException(string message) : base(message)
        {
        }

        public MailRuUnAuthorizedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
