namespace BRITEVEX.Mobile.Authentication.OneConnect.Registration.Model.Dto
{
    /// <summary>The OneConnect registration's body (the field name is the JSON key; named to fit).</summary>
    public class RegisterRequest
    {
        public string token;
    }
}
