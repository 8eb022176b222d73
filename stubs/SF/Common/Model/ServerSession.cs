// Stand-in for the framework's SF.Common.Model.ServerSession: the player's session on the game's server as the login
// made it (user, session, social user for a social login, client type, session token); a silent re-login refreshes
// its session id and token in place.
using SF.Common.Env;

namespace SF.Common.Model
{
    public class ServerSession
    {
        private ServerSession(string userId, string sessionId, string userSnId, ClientType clientType, string sessionToken)
        {
            UserId = userId;
            SessionId = sessionId;
            UserSnId = userSnId;
            ClientType = clientType;
            SessionToken = sessionToken;
        }

        public static ServerSession CreateSocial(string userId, string sessionId, string userSnId, ClientType clientType, string sessionToken) =>
            new ServerSession(userId, sessionId, userSnId, clientType, sessionToken);

        public static ServerSession CreateStandalone(string userId, string sessionId, ClientType clientType, string sessionToken) =>
            new ServerSession(userId, sessionId, null, clientType, sessionToken);

        public string UserId { get; }

        public string SessionId { get; private set; }

        /// <summary>The social network's user id; null for a guest (standalone) session.</summary>
        public string UserSnId { get; }

        public ClientType ClientType { get; }

        public string SessionToken { get; private set; }

        public void Refresh(string sessionId, string sessionToken)
        {
            SessionId = sessionId;
            SessionToken = sessionToken;
        }

        public override string ToString() => $"user {UserId}, session {SessionId}";
    }
}
