using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.API.Card.Info
{
    /// <summary>
    /// What a caller hands the album's "ShowCardInfo" command: which card of which album, and where to show its info.
    /// </summary>
    public interface IShowCardInfoContext
    {
        int AlbumId { get; }

        int CardId { get; }

        IViewContext ViewContext { get; }
    }
}
