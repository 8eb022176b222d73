/*
 * Carries the game id that the main screen presenter passes to its preview, play and stop
 * requests.
 */
namespace BRITEVEX.WhammyMinigame.Game.Common
{
    public class WhammyMinigameParameters
    {
        public string GameId { get; }

        public WhammyMinigameParameters(string gameId)
        {
            GameId = gameId;
        }
    }
}
