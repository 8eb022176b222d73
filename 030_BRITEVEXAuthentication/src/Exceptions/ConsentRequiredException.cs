/*
 * Client error exception with only a message-taking constructor.
 */
namespace BRITEVEX.Authentication.Exceptions
{
    public class ConsentRequiredException : ClientErrorException
    {
        public ConsentRequiredException(string message) : base(message)
        {
        }
    }
}
