// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.API.Card.Info.IShowCardInfoContext is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.API.Card.Info
{
    public partial interface IShowCardInfoContext
    {
        int AlbumId { get; set; }
        int CardId { get; set; }
        global::SF.Common.UI.IViewContext ViewContext { get; set; }
    }
}
