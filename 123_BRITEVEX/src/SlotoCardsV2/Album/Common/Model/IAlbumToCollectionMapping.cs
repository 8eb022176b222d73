/*
 * Maps an album id to its collection id and a collection id to its album ids; one collection can
 * hold several albums.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public interface IAlbumToCollectionMapping
    {
        int GetCollectionId(int albumId);
        int[] GetAlbumIds(int collectionId);
    }
}
