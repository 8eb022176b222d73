/*
 * Immutable bundle of a bonus game's id with its levels info and client info; the loader's builder
 * turns a service description into an array of these.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameExistingGame
    {
        public BonusGameExistingGame(string gameId, BonusGameLevelsInfo levelsInfo, BonusGameClientInfo clientInfo)
        {
            GameId = gameId;
            LevelsInfo = levelsInfo;
            ClientInfo = clientInfo;
        }

        public string GameId { get; }
        public BonusGameLevelsInfo LevelsInfo { get; }
        public BonusGameClientInfo ClientInfo { get; }
    }
}
