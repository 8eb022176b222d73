namespace BRITEVEX.SlotoCardsV2.API.AlbumInfo
{
    /// <summary>
    /// What "BRITEVEX.SlotoCardsV2"/"GetAlbumsStatuses" is asked with: whether the current album is reloaded first.
    /// </summary>
    public interface IGetAlbumInfoContext
    {
        bool ForceUpdate { get; }
    }
}
