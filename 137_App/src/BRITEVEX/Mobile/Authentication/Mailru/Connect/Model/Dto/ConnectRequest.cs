namespace BRITEVEX.Mobile.Authentication.Mailru.Connect.Model.Dto
{
    /// <summary>The Mail.ru connect call's body (field names are the JSON keys; named to fit, like Odnoklassniki's).</summary>
    public class ConnectRequest
    {
        public string sessionToken;

        public string accessToken;

        public string vid;
    }
}
