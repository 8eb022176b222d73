/*
 * Immutable holder for the collection id, album id, iteration id and maximum reached iteration.
 * All four are fixed by the constructor and exposed through ICollectionInfo as get-only
 * properties.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Storage
{
    public class CollectionInfo : ICollectionInfo
    {
        public CollectionInfo(int collectionId, int albumId, int iterationId, int maxReachedIteration)
        {
            CollectionId = collectionId;
            AlbumId = albumId;
            IterationId = iterationId;
            MaxReachedIteration = maxReachedIteration;
        }

        public int CollectionId { get; }
        public int AlbumId { get; }
        public int IterationId { get; }
        public int MaxReachedIteration { get; }
    }
}
