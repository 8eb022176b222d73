// Stand-in for the framework's game session (BRITEVEX.Shared.Common.Model.GameSession): the signed-in player's
// session on the game's server (its ServerSession, whose ids a silent re-login refreshes), as the login builds it from
// its sign-in through GameSession.Factory.
using BRITEVEX.Contracts.Session;
using SF.Common.Env;
using SF.Common.Model;

namespace BRITEVEX.Shared.Common.Model
{
    public class GameSession : IGameSession
    {
        public delegate GameSession Factory(ServerSession session, LoginMode loginMode);

        public GameSession(string userId, string sessionId)
            : this(ServerSession.CreateStandalone(userId, sessionId, default(ClientType), null), null)
        {
        }

        public GameSession(ServerSession session, LoginMode loginMode)
        {
            Session = session;
            LoginMode = loginMode;
        }

        public ServerSession Session { get; }

        public string UserId => Session.UserId;

        public string SessionId => Session.SessionId;

        public string UserSnId => Session.UserSnId;

        public ClientType ClientType => Session.ClientType;

        public string SessionToken => Session.SessionToken;

        public bool IsReady => !string.IsNullOrEmpty(UserId) && !string.IsNullOrEmpty(SessionId);

        /// <summary>How the player signed in, as the login sets it.</summary>
        public LoginMode LoginMode { get; set; }

        /// <summary>The games of the signed-in session (the program's games repository, handed in when the session is built).</summary>
        public BRITEVEX.Games.API.Games.IGamesRepository Games { get; set; }

        /// <summary>The session's club model.</summary>
        /// <summary>The promotions running for the player (none until they are read).</summary>
        public BRITEVEX.Promotions.Model.GamePromotions Promotions { get; set; } = new BRITEVEX.Promotions.Model.GamePromotions(new BRITEVEX.Promotions.Model.Promotion[0]);

        public BRITEVEX.Shared.SlotoClub.SlotoClubModelRepository SlotoClubModelRepository { get; } = new BRITEVEX.Shared.SlotoClub.SlotoClubModelRepository();
    }
}
