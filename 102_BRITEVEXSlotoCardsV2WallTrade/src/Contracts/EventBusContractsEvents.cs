/*
 * Names one event bus notification as a string constant.
 */
namespace BRITEVEX.SlotoCardsV2.WallTrade.Contracts
{
    internal static class EventBusContractsEvents
    {
        public const string GetAbsentCardsForCurrentAlbumNotification = "GetAbsentCardsForCurrentAlbum";
    }
}
