/*
 * Plain data types pairing a mini-game's type and id with the hero's id and level.
 */
namespace BRITEVEX.HeroesMiniGames.Model
{
    public class MiniGameClientInfo
    {
        public HeroMiniGameInfo HeroInfo;
        public string GameType;
        public string GameId;
    }

    public class HeroMiniGameInfo
    {
        public int HeroId;
        public int HeroLevel;
    }
}
