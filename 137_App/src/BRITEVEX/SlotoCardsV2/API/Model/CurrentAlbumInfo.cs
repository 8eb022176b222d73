namespace BRITEVEX.SlotoCardsV2.API.Model
{
    /// <summary>
    /// The answer to "BRITEVEX.SlotoCardsV2"/"GetAlbumsStatuses": the current album, its round, whether its rounds
    /// are limited, and the next (upcoming) album.
    /// </summary>
    public class CurrentAlbumInfo
    {
        public int CurrentAlbumId { get; set; }
        public int CurrentIteration { get; set; }
        public bool IsLimited { get; set; }
        public int PendingAlbumId { get; set; }
    }
}
