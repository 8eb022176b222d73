// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView.AlbumSetItemTradeViewData is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView
{
    public partial class AlbumSetItemTradeViewData
    {
        public virtual string Cooldown { get; set; }
        public virtual dynamic RequestedCardIds { get; set; }
        public virtual global::BRITEVEX.SlotoCardsV2.Album.Card.Trading.View.TradeViewState TradeViewState { get; set; }
    }
}
