// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.Card.Common.View.Remote is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public partial class Remote
    {
        /// <summary>The coins' currency setting the wild card picker formats a set's reward with.</summary>
        public static CurrencySetting CurrencySetting { get; } = new CurrencySetting();
    }
}
