/*
 * Holds a single observable collection of int values, created with the storage. It is exposed
 * read-only through IGalleryAlbumsStorage and as the mutable collection itself.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCards.API.Storage;
using SF.Common;

namespace BRITEVEX.SlotoCards.MainGallery.Storage
{
    public class GalleryAlbumsStorage: IGalleryAlbumsStorage, IGalleryStorageMutable
    {
        /// <summary>
        /// Returns the same instance as Albums, so read-only consumers see every change made
        /// through it.
        /// </summary>
        IReadOnlyObservableCollection<int> IGalleryAlbumsStorage.Albums
        {
            get { return Albums; }
        }

        public ObservableCollection<int> Albums { get; }

        public GalleryAlbumsStorage()
        {
            Albums = new ObservableCollection<int>();
        }
    }
}
