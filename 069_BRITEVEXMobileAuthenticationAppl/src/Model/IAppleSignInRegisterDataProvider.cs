/*
 * Settable Apple sign-in values shared between whoever collects them and the request builders.
 */
namespace BRITEVEX.Mobile.Authentication.AppleSignIn.Model
{
    public interface IAppleSignInRegisterDataProvider
    {
        string IdentityToken { get; set; }
        string AuthCode { get; set; }
        
        string FirstName { get; set; }
        
        string LastName { get; set; }
    }
}
