/*
 * Body of a connect reply; code carries the server result as text.
 */
namespace BRITEVEX.Authentication.Standalone.Connect.Model.Dto
{
    public class ConnectResponse
    {
        public string code;
        public string incidentId;
    }
}
