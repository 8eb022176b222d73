namespace BRITEVEX.Authentication.Facebook.Connect.Model.Dto
{
    /// <summary>The connect reply's body; code is the server's numeric code as text.</summary>
    public class ConnectResponse
    {
        public string code;
        public string message;
        public string incidentId;
    }
}
