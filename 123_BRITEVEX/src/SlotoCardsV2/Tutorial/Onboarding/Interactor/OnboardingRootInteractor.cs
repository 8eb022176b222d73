/*
 * Decides whether onboarding should run: only when the collection's album id equals 30 and the
 * gallery was opened from any source other than Manual; otherwise the root presenter completes at
 * once.
 */
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Interactor
{
    class OnboardingRootInteractor : IOnboardingRootInteractor
    {
        private readonly IGalleryContext _galleryContext;
        private readonly ICollectionInfo _collectionInfo;

        public OnboardingRootInteractor(IGalleryContext galleryContext, ICollectionInfo collectionInfo)
        {
            _galleryContext = galleryContext;
            _collectionInfo = collectionInfo;
        }

        public bool IsOnboardingAvailable()
        {
            return _collectionInfo.AlbumId == 30 && _galleryContext.Source != GalleryOpenSource.Manual;
        }
    }
}
