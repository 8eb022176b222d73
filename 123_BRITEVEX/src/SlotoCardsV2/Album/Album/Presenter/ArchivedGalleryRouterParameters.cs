/*
 * Holds the immutable inputs for ArchivedGalleryRouter: which album and iteration to open, and
 * whether iterations are aggregated, all copied into the GalleryContext it builds.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    public class ArchivedGalleryRouterParameters
    {
        public ArchivedGalleryRouterParameters(int albumId, int iterationId, bool aggregateIterations)
        {
            AlbumId = albumId;
            IterationId = iterationId;
            AggregateIterations = aggregateIterations;
        }
        
        public int AlbumId { get; }
        public int IterationId { get; }
        public bool AggregateIterations { get; }
    }
}
