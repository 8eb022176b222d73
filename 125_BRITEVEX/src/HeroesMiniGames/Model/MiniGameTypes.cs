/*
 * String game-type identifiers for the click-for-reward and one-of-three mini-games.
 */
namespace BRITEVEX.HeroesMiniGames.Model
{
    public class MiniGameTypes
    {
        public const string ClickForRewardMiniGame = "lion_mini_game";
        public const string OneOfThreeMiniGame = "wolf_mini_game";
    }
}
