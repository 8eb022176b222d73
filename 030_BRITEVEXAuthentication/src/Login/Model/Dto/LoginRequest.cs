/*
 * Login request body that LoginServiceApi serializes with Json.NET, so these lowercase field names
 * become the JSON keys.
 */
namespace BRITEVEX.Authentication.Login.Model.Dto
{
    public class LoginRequest
    {
        public string clientType;
        public string clientVersion;
        public string clientLanguage;
        public string loginToken;
        public string timeZone;
        public string platformType;
        public string containerType;
        public string marketType;
    }
}
