/*
 * Returns the storage's collection info on every call without caching it, so callers get whatever
 * album and iteration storage holds at that moment.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Interactor
{
    public class GalleryRootInteractor : IGalleryRootInteractor
    {
        private readonly IAlbumsStorage _albumsStorage;
        public GalleryRootInteractor(IAlbumsStorage albumsStorage) { _albumsStorage = albumsStorage; }

        public ICollectionInfo GetCollectionInfo() { return _albumsStorage.CollectionInfo; }
    }
}
