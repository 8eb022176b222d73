namespace BRITEVEX.Authentication.Mailru.Registration.Model.Dto
{
    /// <summary>The registration's answer; code is the server code as text.</summary>
    public class RegisterResponse
    {
        public string loginToken;
        public bool firstRegistration;
        public string code;
        public string errorDescription;
        public string errorId;
    }
}
