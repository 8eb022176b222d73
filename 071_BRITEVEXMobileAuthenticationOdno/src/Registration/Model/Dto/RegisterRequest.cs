namespace BRITEVEX.Mobile.Authentication.Odnoklassniki.Registration.Model.Dto
{
    /// <summary>
    /// Field names are the JSON keys sent to the server.
    /// </summary>
    public class RegisterRequest
    {
        public string accessToken;

        public string uid;
    }
}
