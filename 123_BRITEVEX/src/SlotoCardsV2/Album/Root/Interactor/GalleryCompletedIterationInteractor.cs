/*
 * Decides whether the album-to-archive transition for the last finished iteration should play, and
 * marks it done. Both methods read the current collection info from IAlbumsStorage on every call.
 * The transition is keyed by a tutorial type built from the album id and the previous iteration,
 * so IsTransitionAvailable and FinishTransition point at the same tutorial only while storage
 * holds the same album and iteration.
 */
using System;
using System.Threading.Tasks;
using DynamicConfig;
using Linq.Extras;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.Tutorial.Api.Api;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Interactor
{
    public class GalleryCompletedIterationInteractor : IGalleryCompletedIterationInteractor
    {
        private readonly IGalleryContext _galleryContext;
        private readonly IAlbumsStorage _albumsStorage;
        private readonly ITutorialServiceProxy _tutorialService;
        private readonly int _minimumSupportedAlbumWithIterations;

        public GalleryCompletedIterationInteractor(IGalleryContext galleryContext, IAlbumsStorage albumsStorage, ITutorialServiceProxy tutorialService, IDynamicConfig dinamicConfig)
        {
            _galleryContext = galleryContext;
            _albumsStorage = albumsStorage;
            _tutorialService = tutorialService;
            // The threshold is read once, at construction; albums with a lower id never get the
            // transition.
            _minimumSupportedAlbumWithIterations = dinamicConfig.Get<int>("collectibles:minimum_supported_album_with_iterations");
        }

        public int AlbumId => _albumsStorage.CollectionInfo.AlbumId;
        /// <summary>
        /// The iteration before the current one: an IterationId of 3 gives 2.
        /// </summary>
        public int PreviousIteration => _albumsStorage.CollectionInfo.IterationId - 1;

        public ICollectionInfo CollectionInfo => _albumsStorage.CollectionInfo;

        public async Task<bool> IsTransitionAvailable()
        {
            var collectionInfo = _albumsStorage.CollectionInfo;
            // Fails for an album below the threshold, for an IterationId of 0 or less (where
            // PreviousIteration would be negative), and for galleries opened from PlayDeck.
            if (collectionInfo.AlbumId < _minimumSupportedAlbumWithIterations || collectionInfo.IterationId <= 0 || _galleryContext.Source == GalleryOpenSource.PlayDeck)
                return false;

            var tutorialType = GetTransitionTutorialType();
            if (tutorialType.IsNullOrEmpty())
                return false;

            return await _tutorialService.HasTutorial(tutorialType);
        }

        public Task<bool> FinishTransition()
        {
            // Availability is not checked again here; the tutorial step is processed whatever
            // IsTransitionAvailable returned.
            var tutorialType = GetTransitionTutorialType();
            return _tutorialService.ProcessStep(tutorialType);
        }

        /// <summary>
        /// For example, album 12 at iteration 3 gives "album_to_archive_12_2".
        /// </summary>
        private string GetTransitionTutorialType() => $"album_to_archive_{AlbumId}_{PreviousIteration}";
    }
}
