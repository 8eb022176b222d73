/*
 * Connect body; the field names become the JSON property names.
 */
namespace BRITEVEX.Mobile.Authentication.AppleSignIn.Connect.Model.Dto
{
    public class ConnectRequest
    {
        public string sessionToken;
        public string identityToken;
    }
}
