/*
 * Immutable gallery context, filled once by the constructor. AggregatedState defaults to false, so
 * callers that omit it do not get the album's rounds aggregated.
 */
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.API.Gallery
{
    public class GalleryContext : IGalleryContext
    {
        public GalleryContext(IViewContext viewContext, int albumId, int iterationId, GalleryOpenSource source,
            bool aggregatedState = false)
        {
            ViewContext = viewContext;
            AlbumId = albumId;
            IterationId = iterationId;
            Source = source;
            AggregatedState = aggregatedState;
        }

        public IViewContext ViewContext { get; }
        public int AlbumId { get; }
        public int IterationId { get; }
        public GalleryOpenSource Source { get; }
        public bool AggregatedState { get; }
    }
}
