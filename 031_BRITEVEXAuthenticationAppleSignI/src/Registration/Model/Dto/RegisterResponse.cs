/*
 * Registration response body. The code field holds the server status as a string.
 */
namespace BRITEVEX.Authentication.AppleSignIn.Registration.Model.Dto
{
	public class RegisterResponse
	{
		public string loginToken;
		public bool firstRegistration;
		public string code;
		public string errorDescription;
		public string errorId;
	}
}
