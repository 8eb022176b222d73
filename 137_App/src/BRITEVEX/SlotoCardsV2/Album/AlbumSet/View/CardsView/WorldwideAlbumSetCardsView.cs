// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView.WorldwideAlbumSetCardsView is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.CardsView
{
    public partial class WorldwideAlbumSetCardsView
    {
        public virtual void SetHeader(global::BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.HeaderView.AlbumSetHeaderView arg0) { }
    }
}
