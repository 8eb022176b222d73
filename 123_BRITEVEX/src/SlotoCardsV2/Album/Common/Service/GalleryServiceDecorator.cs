/*
 * Chooses a gallery source on each call: GalleryStorageService when the collectibles storage
 * service feature is enabled, otherwise GalleryService.
 */
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Service
{
    public class GalleryServiceDecorator : IGalleryService
    {
        private readonly GalleryService _galleryService;

        private readonly GalleryStorageService _storageService;

        private readonly IFeatureProvider _featureProvider;

        public GalleryServiceDecorator(GalleryService galleryService, GalleryStorageService storageService, IFeatureProvider featureProvider)
        {
            _galleryService = galleryService;
            _storageService = storageService;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// Evaluated on every access, so toggling the feature changes the source for the next call
        /// without rebuilding this object.
        /// </summary>
        private bool IsStorageServiceAvailable => _featureProvider.IsFeatureIdEnabled(GameFeatureString.CollectiblesStorageService);

        public Task<AlbumCollection> GetAlbumCollection()
        {
            if (IsStorageServiceAvailable)
            {
                return _storageService.GetAlbumCollection();
            }

            return _galleryService.GetAlbumCollection();
        }
    }
}
