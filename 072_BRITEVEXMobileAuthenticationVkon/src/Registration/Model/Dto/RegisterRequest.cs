/*
 * Registration request body: access token and userSnId, without a session token.
 */
namespace BRITEVEX.Mobile.Authentication.Vkontakte.Registration.Model.Dto
{
    public class RegisterRequest
    {
        public string accessToken;
        public string userSnId;
    }
}
