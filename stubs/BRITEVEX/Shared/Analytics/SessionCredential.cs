// Stand-in for the framework's session credential and its provider (BRITEVEX.Shared.Analytics: SessionCredential,
// SessionCredentialProvider): the user and session that session tracking reports under, taken from a game session.
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Shared.Analytics
{
    public class SessionCredential
    {
        public SessionCredential(string userId, string sessionId)
        {
            UserId = userId;
            SessionId = sessionId;
        }

        public string UserId { get; }

        public string SessionId { get; }
    }

    public class SessionCredentialProvider
    {
        public SessionCredential GetSessionCredential(IGameSession session) => new SessionCredential(session.UserId, session.SessionId);
    }
}
