/*
 * Holds only the game id of a mini-game reward, and Empty uses an empty string.
 */
namespace BRITEVEX.CommunalJackpot.API.Model
{
    public class CommunalJackpotMiniGameRewardModel
    {
        public static readonly CommunalJackpotMiniGameRewardModel Empty
            = new CommunalJackpotMiniGameRewardModel(string.Empty);


        public readonly string GameId;

        public CommunalJackpotMiniGameRewardModel(string gameId)
        {
            GameId = gameId;
        }
    }
}
