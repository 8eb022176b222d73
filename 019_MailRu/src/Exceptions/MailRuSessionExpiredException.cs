/*
 * Thrown by SessionExtension.CheckSession when the access token expires within ten minutes or has
 * already expired.
 */
using System;

namespace MailRu.Exceptions
{
    public class MailRuSessionExpiredException : MailRuException
    {
        public MailRuSessionExpiredException()
        {
        }

        public MailRuSessionExpiredException(string message) : base(message)
        {
        }

        public MailRuSessionExpiredException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
