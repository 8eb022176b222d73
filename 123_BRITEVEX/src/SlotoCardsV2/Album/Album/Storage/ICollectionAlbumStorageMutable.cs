/*
 * Write side of the collection storage: it assigns the regular and the shiny album storage
 * separately.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Storage
{
    public interface ICollectionAlbumStorageMutable : ICollectionAlbumStorage
    {
        void SetRegularAlbumStorage(IAlbumStorage storage);
        void SetShinyAlbumStorage(IAlbumStorage storage);
    }
}
