namespace BRITEVEX.Mobile.Authentication.OneConnect.Connect.Model.Dto
{
    /// <summary>The OneConnect connect call's body (field names are the JSON keys; named to fit).</summary>
    public class ConnectRequest
    {
        public string sessionToken;

        public string token;
    }
}
