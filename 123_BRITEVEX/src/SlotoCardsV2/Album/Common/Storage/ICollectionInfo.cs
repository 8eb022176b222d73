/*
 * Exposes read-only ids for a collection, its album and its iteration, plus MaxReachedIteration.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Storage
{
    public interface ICollectionInfo
    {
        int CollectionId { get; }
        int AlbumId { get; }
        int IterationId { get; }
        int MaxReachedIteration { get; }
    }
}
