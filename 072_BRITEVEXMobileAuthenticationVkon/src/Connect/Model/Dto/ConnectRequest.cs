/*
 * Request body for the connect call, holding two tokens and userSnId.
 */
namespace BRITEVEX.Mobile.Authentication.Vkontakte.Connect.Model.Dto
{
    public class ConnectRequest
    {
        public string accessToken;
        public string sessionToken;
        public string userSnId;
    }
}
