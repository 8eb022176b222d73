// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.Card.Info.InfoExtensions is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.Card.Info
{
    public static partial class InfoExtensions
    {
        public static dynamic GetSkinBuilder(this global::BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.SkinProvider.IAlbumSkinBuilderProvider self, string arg0) => default;
    }
}
