/*
 * The constants give the JSON names of the sessionId and userId fields; exp is held as a long.
 */
namespace BRITEVEX.Authentication.Login.Model.Dto
{
    public class SessionTokenDto
    {
        public const string SessionIdField = "sessionId";
        public const string UserIdField = "userId";

        public string sessionId;
        public string userId;
        public long exp;
    }
}
