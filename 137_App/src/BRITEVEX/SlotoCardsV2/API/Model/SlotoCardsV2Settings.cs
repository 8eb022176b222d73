// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.Model.SlotoCardsV2Settings is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.Model
{
    public partial class SlotoCardsV2Settings
    {
        public static int MinimumSupportedAlbum { get; set; }
    }
}
