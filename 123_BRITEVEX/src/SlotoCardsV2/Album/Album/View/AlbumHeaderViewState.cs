/*
 * The album header's display states: default, or completed.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public enum AlbumHeaderViewState
    {
        Default,

        Completed
    }
}
