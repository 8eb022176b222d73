/*
 * Immutable ShowCardInfo context: the album, the card and the view context are set once in the
 * constructor and only read after that.
 */
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.API.Card.Info
{
    public class ShowCardInfoContext : IShowCardInfoContext
    {
        public ShowCardInfoContext(int albumId, int cardId, IViewContext viewContext)
        {
            AlbumId = albumId;
            CardId = cardId;
            ViewContext = viewContext;
        }

        public int AlbumId { get; }

        public int CardId { get; }

        public IViewContext ViewContext { get; }
    }
}
