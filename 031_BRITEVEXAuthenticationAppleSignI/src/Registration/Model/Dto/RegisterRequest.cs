/*
 * Request body for Apple Sign In registration, holding the identity token.
 */
namespace BRITEVEX.Authentication.AppleSignIn.Registration.Model.Dto
{
	public class RegisterRequest
	{
		public string identityToken;
	}
}
