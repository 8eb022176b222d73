/*
 * Values after Unknown are numbered implicitly, from AlbumRecompletion as 1 to LevelMapRewards as
 * 21. Inserting or reordering members therefore changes every later number.
 */
namespace BRITEVEX.SlotoCardsV2.API.Gallery
{
    /// <summary>
    /// Where the album gallery was opened from.
    /// </summary>
    public enum GalleryOpenSource
    {
        /// <summary>
        /// Zero, so a default-initialized value reads as Unknown.
        /// </summary>
        Unknown = 0,
        AlbumRecompletion,
        AceAlbum,
        AlbumCompletionAnimation,
        AlbumsList,
        Archive,
        CardsReceivedPopup,
        Deeplink,
        FromCollectionRewards,
        Gift,
        HotToday,
        InApp,
        LevelMap,
        Lobby,
        LobbyBanner,
        MainMenu,
        Manual,
        NewCardsReceived,
        NewsFeed,
        OldGalleryBackButton,
        PlayDeck,
        LevelMapRewards,
    }
}
