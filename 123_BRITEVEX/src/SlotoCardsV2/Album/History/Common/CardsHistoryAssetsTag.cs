/*
 * Holds the cards history asset tag as one compile-time string constant.
 */
namespace BRITEVEX.SlotoCardsV2.Album.History.Common
{
    internal static class CardsHistoryAssetsTag
    {
        public const string HistoryTag = "slotocardsv2_history";
    }
}
