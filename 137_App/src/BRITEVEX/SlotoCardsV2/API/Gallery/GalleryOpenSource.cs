namespace BRITEVEX.SlotoCardsV2.API.Gallery
{
    /// <summary>
    /// Where the album gallery was opened from.
    /// </summary>
    public enum GalleryOpenSource
    {
        Unknown = 0,
        AlbumRecompletion,
        LevelMapRewards,
    }
}
