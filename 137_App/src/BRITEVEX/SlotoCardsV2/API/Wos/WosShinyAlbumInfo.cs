// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.Wos.WosShinyAlbumInfo is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.Wos
{
    public partial class WosShinyAlbumInfo
    {
        public WosShinyAlbumInfo() { }
        public WosShinyAlbumInfo(int regularAlbumId, int shinyAlbumId, global::System.Collections.Generic.Dictionary<int, int> pairOfCards) { }
    }
}
