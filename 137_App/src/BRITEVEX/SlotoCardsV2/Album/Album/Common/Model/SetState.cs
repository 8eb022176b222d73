// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Album.Common.Model.SetState is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Album.Common.Model
{
    public partial class SetState
    {
    }
}
