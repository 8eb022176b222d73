/*
 * Supplies the album-end countdown: the time left until the current album expires, and whether the
 * timer should show at all. Both members read the current album from IAlbumsStorage on every
 * access.
 */
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using System;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Interactor
{
    public class AlbumEndCountdownInteractor : IAlbumEndCountdownInteractor
    {
        private readonly IAlbumsStorage _galleryStorage;
        private readonly IFeatureProvider _featureProvider;
     
        public AlbumEndCountdownInteractor(
            IAlbumsStorage galleryStorage,
            IFeatureProvider featureProvider)
        {
            _galleryStorage = galleryStorage;
            _featureProvider = featureProvider;
        }

        public float TimeToAlbumEnd
        {
            get
            {
                // With no current album the countdown returns 0, and IsTimerEnabled reports false
                // in the same case.
                if (_galleryStorage.CurrentAlbum == null)
                    return 0f;
                
                var expireTime = _galleryStorage.CurrentAlbum.ExpireTime;
                // The result is in milliseconds measured against UtcNow, and it goes negative
                // after expiry; an album expiring 90 seconds from now yields 90000.
                return Convert.ToSingle((expireTime - DateTime.UtcNow).TotalMilliseconds);
            }
        }

        public bool IsTimerEnabled => _featureProvider.IsSegmentIdEnabled(GameFeature.Galleries) &&
                                      _galleryStorage.CurrentAlbum != null;
    }
}
