/*
 * Loads the piggy bank's dynamic media from the dynamic assets service, keyed by an asset id and a
 * fixed asset name. Both methods first check the id with AssetIdValidationModel and skip the
 * service when it is invalid. Only the background load is also gated by the
 * PiggyBankDynamicBackground feature.
 */
using System.IO;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Segmentation.API;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.PiggyBank.Command
{
    public class GetPiggyBankAssetsCommand
    {
        private const string BackgroundAssetName = "backgroundUrl";
        private const string InfoAssetName = "infoImageUrl";
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IFeatureProvider _featureProvider;

        public GetPiggyBankAssetsCommand(IDynamicAssetsService dynamicAssetsService, IFeatureProvider featureProvider)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// Returns a completed task holding a null stream when the feature is off or the id is
        /// invalid, so callers must handle null.
        /// </summary>
        public Task<Stream> LoadDynamicBg(string assetId, CancellationToken token)
        {
            if (!_featureProvider.IsSegmentIdEnabled(GameFeature.PiggyBankDynamicBackground)
                || !AssetIdValidationModel.IsValid(assetId))
                return Task.FromResult<Stream>(null);
            return _dynamicAssetsService.GetMediaAsset(assetId, BackgroundAssetName, token);
        }

        /// <summary>
        /// Unlike LoadDynamicBg, this ignores the feature flag and returns string.Empty for an
        /// invalid id.
        /// </summary>
        public Task<string> GetInfoImageUrl(string assetId, CancellationToken token)
        {
            return !AssetIdValidationModel.IsValid(assetId)
                ? Task.FromResult(string.Empty)
                : _dynamicAssetsService.GetMediaUrlAsset(assetId, InfoAssetName, token);
        }
    }
}
