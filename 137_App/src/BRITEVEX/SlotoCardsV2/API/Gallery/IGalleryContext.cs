using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.API.Gallery
{
    /// <summary>
    /// What "BRITEVEX.SlotoCardsV2"/"OpenGallery" is sent with: the view context, the album and its round (-1 for the
    /// current ones), where the gallery was opened from, and whether the album's rounds are shown aggregated.
    /// </summary>
    public interface IGalleryContext
    {
        IViewContext ViewContext { get; }
        int AlbumId { get; }
        int IterationId { get; }
        GalleryOpenSource Source { get; }
        bool AggregatedState { get; }
    }
}
