namespace BRITEVEX.Mobile.Authentication.Mailru.Registration.Model.Dto
{
    /// <summary>The Mail.ru registration's body (field names are the JSON keys; named to fit, like Odnoklassniki's).</summary>
    public class RegisterRequest
    {
        public string accessToken;

        public string vid;
    }
}
