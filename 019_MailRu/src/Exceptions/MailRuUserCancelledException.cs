/*
 * Exception that takes a message; no other constructor is offered.
 */
namespace MailRu.Exceptions
{
    public class MailRuUserCancelledException : MailRuException
    {
        public MailRuUserCancelledException(string message) : base(message)
        {
        }
    }
}
