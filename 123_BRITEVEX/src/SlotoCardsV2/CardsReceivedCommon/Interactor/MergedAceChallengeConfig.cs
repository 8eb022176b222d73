/*
 * Answers two questions about the merged ace challenge: whether its feature flag is on, and
 * whether a given album qualifies. An album qualifies only when its info is found and uses the
 * unlimited iteration strategy; missing album info gives false rather than an error.
 */
using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.CardsReceivedCommon.Interactor
{
    public class MergedAceChallengeConfig : IMergedAceChallengeConfig
    {
        private readonly IAlbumInfoProvider _albumInfoProvider;
        private readonly IFeatureProvider _featureProvider;

        public MergedAceChallengeConfig(IAlbumInfoProvider albumInfoProvider, IFeatureProvider featureProvider)
        {
            _albumInfoProvider = albumInfoProvider;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// Asks the feature provider on every access instead of caching the value.
        /// </summary>
        public bool MergedAceChallengeEnabled => _featureProvider.IsFeatureIdEnabled(GameFeatureString.MergedAceChallenge);
        
        public async Task<bool> SupportsMergedAceChallenge(int albumId)
        {
            AlbumInfo albumInfo = await _albumInfoProvider.GetAlbumInfo(albumId);
            return albumInfo != null && albumInfo.IterationStrategy == IterationStrategyType.Unlimited;
        }
    }
}
