/*
 * Body of the connect call; Newtonsoft writes these public fields under their lowercase names as
 * JSON keys.
 */
namespace BRITEVEX.Mobile.Authentication.Facebook.Connect.Model.Dto
{
    public class ConnectRequest
    {
        public string sessionToken;
        public string facebookAccessToken;
        public string facebookOpenIdToken;
    }
}
