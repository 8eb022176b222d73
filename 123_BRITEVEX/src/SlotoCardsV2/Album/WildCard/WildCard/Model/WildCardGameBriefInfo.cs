/*
 * Immutable holder of one wild card game's id, used when listing games.
 */
namespace BRITEVEX.SlotoCardsV2.Album.WildCard.WildCard.Model
{
    internal class WildCardGameBriefInfo
    {
        public WildCardGameBriefInfo(string gameId)
        {
            GameId = gameId;
        }

        public string GameId { get; }
    }
}
