// Written from its one caller (WildCardsViewDataFactory): the coins' currency setting of Remote.

namespace BRITEVEX.SlotoCardsV2.Album.Card.Common.View
{
    public class CurrencySetting
    {
        /// <summary>The format a coin value is placed in ("" leaves the number as it is: no symbol is set in the tree).</summary>
        public string Symbol { get; set; } = string.Empty;
    }
}
