namespace BRITEVEX.Authentication.Mailru.Connect.Model.Dto
{
    /// <summary>The connect call's answer (none on success); code is the server code as text.</summary>
    public class ConnectResponse
    {
        public string code;
        public string message;
        public string incidentId;
    }
}
