// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Remote is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public partial class Remote
    {
        public static dynamic CurrencySetting { get; set; }
    }
}
