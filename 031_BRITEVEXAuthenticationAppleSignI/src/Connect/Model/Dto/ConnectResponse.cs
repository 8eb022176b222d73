/*
 * Body of a connect response; only code is read, as the server code.
 */
namespace BRITEVEX.Authentication.AppleSignIn.Connect.Model.Dto
{
    public class ConnectResponse
    {
        public string code;
        public string message;
        public string incidentId;
    }
}
