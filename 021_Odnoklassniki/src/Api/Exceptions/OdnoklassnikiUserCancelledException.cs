/*
 * Cancellation exception that has only a message constructor, unlike its siblings.
 */
namespace Odnoklassniki.Api.Exceptions
{
    public class OdnoklassnikiUserCancelledException : OdnoklassnikiException
    {
        public OdnoklassnikiUserCancelledException(string message)
            : base(message)
        {
        }
    }
}
