/*
 * Creates album storage by calling the injected AlbumStorage.Factory delegate and returning its
 * result as IAlbumStorageMutable.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Storage
{
    public class AlbumStorageFactory : IAlbumStorageFactory
    {
        private readonly AlbumStorage.Factory _factory;

        public AlbumStorageFactory(AlbumStorage.Factory factory)
        {
            _factory = factory;
        }

        public IAlbumStorageMutable Create()
        {
            return _factory();
        }
    }
}
