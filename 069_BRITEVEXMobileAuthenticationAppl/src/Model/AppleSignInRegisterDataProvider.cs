/*
 * Plain mutable holder for Apple sign-in values, filled by callers and read by request factories.
 */
namespace BRITEVEX.Mobile.Authentication.AppleSignIn.Model
{
    public class AppleSignInRegisterDataProvider : IAppleSignInRegisterDataProvider
    {
        public string IdentityToken { get; set; }
        public string AuthCode { get; set; }
        public string FirstName { get; set; }
        
        public string LastName { get; set; }
    }
}
