/*
 * Describes a mini-game to show through get-only properties: its id and type, the view context to
 * display it in, and an optional hero indication that defaults to null.
 */
using SF.Common.UI;
using BRITEVEX.HeroesMiniGames.Common;

namespace BRITEVEX.HeroesMiniGames.Model
{
    public class MiniGameInfo
    {
        public string GameId { get; }
        public string GameType { get; }
        public IViewContext ViewContext { get; }
        public IHeroIndication HeroIndication { get; }

        public MiniGameInfo(string gameId, string gameType, IViewContext context, IHeroIndication heroIndication = null)
        {
            GameId = gameId;
            GameType = gameType;
            ViewContext = context;
            HeroIndication = heroIndication;
        }
    }
}
