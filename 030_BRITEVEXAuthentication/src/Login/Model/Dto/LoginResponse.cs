/*
 * Login reply; LoginService copies both tokens into LoginSession.
 */
namespace BRITEVEX.Authentication.Login.Model.Dto
{
    public class LoginResponse : LoginServiceResponseBase
    {
        public string sessionToken;
        public string refreshToken;
    }
}
