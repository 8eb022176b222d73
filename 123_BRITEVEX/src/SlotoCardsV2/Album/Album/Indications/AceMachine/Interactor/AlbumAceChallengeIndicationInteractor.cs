/*
 * Decides whether the album should show the Ace Challenge progress indicator. When the gallery was
 * opened from the Ace Album it answers false without any remote call. Otherwise it sends a
 * CheckAvailabilityAceChallengeProgress command through the generic command proxy for the current
 * album and iteration, and returns the availability flag from the reply. AlbumId and Iteration are
 * read from the collection info on every access and are not cached here.
 */
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Interactor
{
    public class AlbumAceChallengeIndicationInteractor : IAlbumAceChallengeIndicationInteractor
    {
        private readonly ICollectionInfo _collectionInfo;
        private readonly IGalleryContext _galleryContext;
        private readonly GenericCommandProxy _commandProxy;

        public AlbumAceChallengeIndicationInteractor(ICollectionInfo collectionInfo, IGalleryContext galleryContext, GenericCommandProxy commandProxy)
        {
            _collectionInfo = collectionInfo;
            _galleryContext = galleryContext;
            _commandProxy = commandProxy;
        }

        public int AlbumId => _collectionInfo.AlbumId;
        public int Iteration => _collectionInfo.IterationId;

        public async Task<bool> IsAceChallengeProgressAvailable()
        {
            // Don't display indicator in Ace Album.
            if (_galleryContext.Source == GalleryOpenSource.AceAlbum)
            {
                return false;
            }

            // The third context value is left empty for an availability check; the show command in
            // the presenter fills that slot with a child view context id.
            var context = new AceChallengeProgressContext(AlbumId, Iteration, string.Empty);
            // The proxy routes the call by module name and command name strings, so both must
            // match the receiving module exactly.
            var result = await _commandProxy.Execute<AceChallengeProgressAvailability, AceChallengeProgressContext>("BRITEVEX.SlotoCardsV2.AceChallengeProgress", "CheckAvailabilityAceChallengeProgress", context);

            return result.IsAvailable;
        }
    }
}
