using System;
using System.Threading.Tasks;
using BRITEVEX.SlotoCards.MainGallery.Model;

namespace BRITEVEX.SlotoCards.MainGallery.Service
{
    /// <summary>
    /// Provides full gallery model cash and non-cached.
    /// </summary>
    [Obsolete("Do not use this interface in new code. It works incorrect with album re-completion etc.")]
    public interface IGalleryService
    {
        /// <returns>Full collectibles gallery model like cards and level arrows state.</returns>
        Task<AlbumCollectionModel> GetAlbumCollection();

        /// <returns>Full collectibles gallery model like cards and level arrows state.</returns>
        Task<AlbumCollectionModel> GetAlbumCollectionWithCacheSafe();
    }
}
