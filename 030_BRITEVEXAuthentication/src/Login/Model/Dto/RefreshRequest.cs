/*
 * Refresh request body serialized with Json.NET; it has the same fields as LoginRequest except
 * that refreshToken takes the place of loginToken.
 */
namespace BRITEVEX.Authentication.Login.Model.Dto
{
    public class RefreshRequest
    {
        public string clientType;
        public string clientVersion;
        public string clientLanguage;
        public string refreshToken;
        public string timeZone;
        public string platformType;
        public string containerType;
        public string marketType;
    }
}
