// Stand-in for the framework's game session (BRITEVEX.Shared.Common.Model.GameSession): the ids of the
// signed-in player's session on the game's server, as the login builds them from its sign-in.
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Shared.Common.Model
{
    public class GameSession : IGameSession
    {
        public GameSession(string userId, string sessionId)
        {
            UserId = userId;
            SessionId = sessionId;
        }

        public string UserId { get; }

        public string SessionId { get; }
    }
}
