/*
 * Decides whether the album recompletion indication applies to the current album and how many
 * completions it has, reading the album list and state from storage. IsFeatureEnabled needs the
 * segmentation flag, a known album with an unlimited iteration strategy, and a gallery opened from
 * collection rewards. IsRecompletionEnabled adds that every card of the current iteration has a
 * count above zero.
 */
using System.Linq;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.API.Gallery;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Recompletion.Interactor
{
    public class AlbumRecompletionIndicationInteractor : IAlbumRecompletionIndicationInteractor
    {
        private readonly IFeatureProvider _featureProvider;
        private readonly IAlbumsStorage _storage;
        private readonly ICollectionInfo _collectionInfo;
        private readonly IGalleryContext _context;

        public AlbumRecompletionIndicationInteractor(IFeatureProvider featureProvider, IAlbumsStorage storage, ICollectionInfo collectionInfo, IGalleryContext context)
        {
            _featureProvider = featureProvider;
            _storage = storage;
            _collectionInfo = collectionInfo;
            _context = context;
        }

        public bool IsFeatureEnabled
        {
            get
            {
                var featureEnabled = _featureProvider.IsFeatureIdEnabled(GameFeatureString.ClansAlbumRecomplition);
                if (!featureEnabled)
                {
                    return false;
                }

                // An album missing from KnownAlbums makes the feature report disabled.
                var album = _storage.KnownAlbums.FirstOrDefault(p => p.Id == _collectionInfo.AlbumId);
                return album != null
                    && album.IterationStrategy == IterationStrategyType.Unlimited
                    && _context.Source == GalleryOpenSource.FromCollectionRewards;
            }
        }

        public bool IsRecompletionEnabled => CalculateRecompletionEnabled();

        public bool HasCompletions => CompletionCount > 0;

        /// <summary>
        /// Reports the album's Iteration value, or 0 when the album is unknown, in which case
        /// HasCompletions is false.
        /// </summary>
        public int CompletionCount => _storage.KnownAlbums.FirstOrDefault(p => p.Id == _collectionInfo.AlbumId)?.Iteration ?? 0;

        private bool CalculateRecompletionEnabled()
        {
            // Evaluated before IsFeatureEnabled, so the state lookup runs even when the feature is
            // off; All returns true for an album with no cards.
            var isCardsNotEmpty = _storage.GetAlbumState(_collectionInfo.AlbumId, _collectionInfo.IterationId)
                .Cards.All(c => c.Count > 0);
            return IsFeatureEnabled && isCardsNotEmpty;
        }
    }
}
