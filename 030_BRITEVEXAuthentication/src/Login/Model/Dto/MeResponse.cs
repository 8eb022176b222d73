/*
 * Me reply that supplies LoginSession's session id and user id.
 */
namespace BRITEVEX.Authentication.Login.Model.Dto
{
    public class MeResponse : LoginServiceResponseBase
    {
        public string userId;
        public string sessionId;
    }
}
