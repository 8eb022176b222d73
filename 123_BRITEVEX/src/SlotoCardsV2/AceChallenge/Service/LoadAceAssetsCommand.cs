/*
 * Makes sure the Ace challenge background and spin-holder images for an album are downloaded and
 * kept in the assets storage. Load first waits for the tagged remote asset group. It skips
 * fetching when the storage already has both images, and otherwise pulls each image from the
 * album's media asset and saves it.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Contracts.Configuration;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SlotoCardsV2.AceChallenge.Storage;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Service
{
    public class LoadAceAssetsCommand : ILoadAceAssetsCommand
    {
        private readonly IAceChallengeAssetsStorageMutable _storageMutable;
        private readonly IDynamicAssetsService _assetsService;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private const string AceChallengeAssetTag = "slotocardsv2_acechallenge";
        private const string AceChallengeId = "acechallenge_bg";
        private const string AceChallengeSpinHolder = "acechallenge_spinholder";

        public LoadAceAssetsCommand(IAceChallengeAssetsStorageMutable storageMutable, IDynamicAssetsService assetsService, IRemoteAssetsHandler remoteAssetsHandler)
        {
            _storageMutable = storageMutable;
            _assetsService = assetsService;
            _remoteAssetsHandler = remoteAssetsHandler;
        }

        /// <summary>
        /// For album 7 this yields acemachine_7, the one media asset from which both the background
        /// and the spin holder are requested.
        /// </summary>
        private string GetAssetId(int albumId)
        {
            return $"acemachine_{albumId}";
        }

        public async Task<bool> Load(int albumId, CancellationToken token)
        {
            var assets = await _remoteAssetsHandler.RequestAndWait(AceChallengeAssetTag, token);
            // Load returns false only here; every later path returns true.
            if (!assets)
            {
                return false;
            }
            if (_storageMutable.HaveAssets(albumId))
            {
                return true;
            }
            var bg = await _assetsService.GetMediaAssetWithCache(GetAssetId(albumId), AceChallengeId, token);
            // A missing image is skipped and Load still returns true. Because HaveAssets needs
            // both entries, a later call for the same album fetches again.
            if (bg != null)
            {
                _storageMutable.SaveBackground(albumId, bg);
            }

            var spinHolder = await _assetsService.GetMediaAssetWithCache(GetAssetId(albumId), AceChallengeSpinHolder, token);
            if (spinHolder != null)
            {
                _storageMutable.SaveSpinHolder(albumId, spinHolder);
            }

            return true;
        }
    }
}
