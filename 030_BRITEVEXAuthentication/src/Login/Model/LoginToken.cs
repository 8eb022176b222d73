/*
 * Immutable wrapper for the token string sent as loginToken in LoginRequest.
 */
namespace BRITEVEX.Authentication.Login.Model
{
    public class LoginToken
    {
        public readonly string Token;

        public LoginToken(string token)
        {
            Token = token;
        }
    }
}
