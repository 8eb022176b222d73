/*
 * Request body for the mobile connect call, holding tokens and uid.
 */
namespace BRITEVEX.Mobile.Authentication.Odnoklassniki.Connect.Model.Dto
{
    public class ConnectRequest
    {
        public string okAccessToken;

        public string sessionToken;

        public string uid;
    }
}
