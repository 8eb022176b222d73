/*
 * Holds references to a regular and a shiny album storage. Both are set through the mutable
 * interface and read through the properties, and each stays null until its setter is called.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Storage
{
    public class CollectionAlbumStorage : ICollectionAlbumStorageMutable, ICollectionAlbumStorage
    {
        private IAlbumStorage _regularAlbumStorage;
        private IAlbumStorage _shinyAlbumStorage;

        public IAlbumStorage RegularAlbumStorage => _regularAlbumStorage;

        public IAlbumStorage ShinyAlbumStorage => _shinyAlbumStorage;

        public void SetRegularAlbumStorage(IAlbumStorage storage)
        {
            _regularAlbumStorage = storage;
        }

        public void SetShinyAlbumStorage(IAlbumStorage storage)
        {
            _shinyAlbumStorage = storage;
        }
    }
}
