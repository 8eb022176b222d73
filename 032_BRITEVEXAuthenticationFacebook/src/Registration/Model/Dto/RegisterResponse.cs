/*
 * Holds the body of the register reply, deserialized from JSON, where code carries the server code
 * as text.
 */
namespace BRITEVEX.Authentication.Facebook.Registration.Model.Dto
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
