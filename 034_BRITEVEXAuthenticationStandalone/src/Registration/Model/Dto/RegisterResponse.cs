/*
 * Registration reply body; code is the server code that the response processor compares.
 */
namespace BRITEVEX.Authentication.Standalone.Registration.Model.Dto
{
    public class RegisterResponse
    {
        public string loginToken;
        public bool firstRegistration;
        public int code;
        public string uuid;
        public string message;
    }
}
