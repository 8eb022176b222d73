/*
 * Holds fields read from the Apple identity token's JSON payload; only email is read.
 */
namespace BRITEVEX.Mobile.SocialLogin.AppleSignIn.Model
{
    public class AppleSignInBodyModel
    {
        public string email;
        public string email_verified;
        public string is_private_email;
    }
}
