/*
 * Immutable result of a login or refresh: the two tokens come from the login or refresh reply, and
 * the session id and user id come from the me reply.
 */
namespace BRITEVEX.Authentication.Login.Model
{
    public class LoginSession
    {
        public readonly string SessionToken;
        public readonly string RefreshToken;
        public readonly string SessionId;
        public readonly string UserId;

        public LoginSession(string sessionToken, string refreshToken, string sessionId, string userId)
        {
            SessionToken = sessionToken;
            RefreshToken = refreshToken;
            SessionId = sessionId;
            UserId = userId;
        }
    }
}
