namespace BRITEVEX.SlotoCardsV2.Album.SendGift.Common.Storage
{
    /// <summary>
    /// Gift stats; UserStatsReceived tells whether CardsSent holds a received value.
    /// </summary>
    internal interface IGiftCardUserStatsStorage
    {
        bool UserStatsReceived { get; set; }
        int CardsSent { get; set; }
    }
}
