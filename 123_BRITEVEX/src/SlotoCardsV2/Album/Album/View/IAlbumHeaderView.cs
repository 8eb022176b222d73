/*
 * The album header view accepts header view data, toggles its visibility and raises the shiny
 * header animation events.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public interface IAlbumHeaderView : IAlbumHeaderAnimationEvents
    {
        void SetData(AlbumHeaderViewData viewData);
	    void SetActive(bool active);
    }
}
