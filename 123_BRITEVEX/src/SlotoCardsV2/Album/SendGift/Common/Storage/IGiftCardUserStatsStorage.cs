/*
 * Contract for the shared gift-stats cache used by the limit check.
 */
namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Common.Storage
{
    internal interface IGiftCardUserStatsStorage
    {
        bool UserStatsReceived { get; set; }
        int CardsSent { get; set; }
    }
}
