// The wall's trade container: on while a trade feature is on; the features on; a feature's image and title from its
// ask asset, the container button's art from the wall's main asset ("wall:main_asset_id"), a feature's asset tag by
// its server name.
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Wall.Model.Trade;
using BRITEVEX.Wall.WallTrade;

namespace BRITEVEX.Wall.Config
{
    /// <summary>
    /// Combines the feature checker, the feature-name convertor and the dynamic assets service;
    /// this class stores no state of its own, so each call reads current values.
    /// </summary>
    public class WallTradeContainerInfoProvider : IWallTradeContainerInfoProvider
    {
        private readonly IWallTradeFeatureChecker _featureChecker;
        private readonly IWallTradeConvertor _convertor;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly WallSettings _settings;

        public WallTradeContainerInfoProvider(IWallTradeFeatureChecker featureChecker, IWallTradeConvertor convertor,
            IDynamicAssetsService dynamicAssetsService, WallSettings settings)
        {
            _featureChecker = featureChecker;
            _convertor = convertor;
            _dynamicAssetsService = dynamicAssetsService;
            _settings = settings;
        }

        /// <summary>
        /// Re-evaluated on each read: on exactly when the checker reports at least one enabled
        /// feature.
        /// </summary>
        public bool IsTradeContainerEnabled => EnabledFeatures.Length > 0;

        /// <summary>
        /// Passes the checker's array through on each read.
        /// </summary>
        public GameFeature[] EnabledFeatures => _featureChecker.EnabledFeatures;

        public async Task<WallTradeItemAssetsModel> GetItemAssets(string assetId)
        {
            // A null or empty asset id gives the Empty model without asking the assets service.
            if (string.IsNullOrEmpty(assetId))
                return WallTradeItemAssetsModel.Empty;
            // Both keys are requested in one call.
            var texts = await _dynamicAssetsService.GetTextAssetsWithCache(assetId,
                new[] { WallAssetsConst.TradeContainerFeatureImage, WallAssetsConst.TradeContainerFeatureTitle });
            // A null or empty result also gives Empty; a key missing from a non-empty result
            // becomes an empty string, e.g. only the image found gives a model with that image and
            // an empty title.
            if (texts == null || texts.Count == 0)
                return WallTradeItemAssetsModel.Empty;
            texts.TryGetValue(WallAssetsConst.TradeContainerFeatureImage, out var image);
            texts.TryGetValue(WallAssetsConst.TradeContainerFeatureTitle, out var title);
            return new WallTradeItemAssetsModel(image ?? string.Empty, title ?? string.Empty);
        }

        public async Task<WallTradeContainerAssetsModel> GetContainerAssets()
        {
            // Without the wall's main asset id there is no art to read, so Empty is returned.
            if (string.IsNullOrEmpty(_settings.WallMainAssetId))
                return WallTradeContainerAssetsModel.Empty;
            var texts = await _dynamicAssetsService.GetTextAssetsWithCache(_settings.WallMainAssetId,
                new[] { WallAssetsConst.TradeContainerButtonUp, WallAssetsConst.TradeContainerButtonPushed });
            if (texts == null || texts.Count == 0)
                return WallTradeContainerAssetsModel.Empty;
            // As for items, a missing key becomes an empty string, e.g. only the up art found
            // leaves the pushed art empty.
            texts.TryGetValue(WallAssetsConst.TradeContainerButtonUp, out var up);
            texts.TryGetValue(WallAssetsConst.TradeContainerButtonPushed, out var pushed);
            return new WallTradeContainerAssetsModel(up ?? string.Empty, pushed ?? string.Empty);
        }

        /// <summary>
        /// Uses the convertor's server name when it can map the feature; otherwise falls back to
        /// the enum member's name.
        /// </summary>
        public string GetAssetTag(GameFeature feature) =>
            _convertor.TryParseFeature(feature, out string name) ? name : feature.ToString();
    }
}
