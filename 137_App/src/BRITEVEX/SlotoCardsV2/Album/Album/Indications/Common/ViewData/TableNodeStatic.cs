// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.ViewData.TableNodeStatic is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.ViewData
{
    public partial class TableNodeStatic
    {
    }
}
