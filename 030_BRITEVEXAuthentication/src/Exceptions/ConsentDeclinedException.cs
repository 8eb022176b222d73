/*
 * Client error that also carries the SupportTokenDto supplied when it is thrown, readable through
 * its SupportToken field.
 */
using BRITEVEX.Authentication.Login.Model.Dto;

namespace BRITEVEX.Authentication.Exceptions
{
    public class ConsentDeclinedException : ClientErrorException
    {
        public readonly SupportTokenDto SupportToken;

        public ConsentDeclinedException(string message, SupportTokenDto supportToken) : base(message)
        {
            SupportToken = supportToken;
        }
    }
}
