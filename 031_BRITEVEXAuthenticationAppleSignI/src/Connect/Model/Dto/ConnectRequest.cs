/*
 * Plain data holder for the identity token and session token of a connect request.
 */
namespace BRITEVEX.Authentication.AppleSignIn.Connect.Model.Dto
{
    public class ConnectRequest
    {
        public string identityToken;
        public string sessionToken;
    }
}
