// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinProvider.IAlbumSkinBuilderProvider is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinProvider
{
    public partial interface IAlbumSkinBuilderProvider
    {
    }
}
