/*
 * Refresh reply carrying the same two token fields as LoginResponse.
 */
namespace BRITEVEX.Authentication.Login.Model.Dto
{
    public class RefreshResponse : LoginServiceResponseBase
    {
        public string sessionToken;
        public string refreshToken;
    }
}
