/*
 * Root of the library's exceptions: every other exception type here derives from it, so one catch
 * on it covers them all.
 */
using System;

namespace MailRu.Exceptions
{
    public class MailRuException : Exception
    {
        public MailRuException()
        {
        }

        public MailRuException(string message) : base(message)
        {
        }

        public MailRuException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
