/*
 * Shared cache recording whether gift stats were fetched and the sent count.
 */
namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Common.Storage
{
    internal class GiftCardUserStatsStorage: IGiftCardUserStatsStorage
    {
        public bool UserStatsReceived { get; set; }
        public int CardsSent { get; set; }
    }
}
