/*
 * Registration body; the field names become the JSON property names on serialization.
 */
namespace BRITEVEX.Mobile.Authentication.AppleSignIn.Registration.Model.Dto
{
    public class RegisterRequest
    {
        public string authCode;
        public string identityToken;
        
        public string firstName;
        
        public string lastName;
    }
}
