/*
 * Pairs a game id and game type with an ExternalGameClientInfo, which carries its own GameType;
 * the constructor does not compare the two values.
 */
namespace BRITEVEX.HeroGameCore.Api.Model
{
    public class ExternalGameInfo
    {
        public ExternalGameInfo(string gameId, string gameType, ExternalGameClientInfo clientInfo)
        {
            GameId = gameId;
            GameType = gameType;
            ClientInfo = clientInfo;
        }

        public string GameId { get; }
        public string GameType { get; }
        public ExternalGameClientInfo ClientInfo { get; }
    }
}
