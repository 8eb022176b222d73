/*
 * Looks up URLs for album tutorial pages and the video through the dynamic assets service, which
 * returns each URL as a text asset. Every lookup uses the key "AlbumTutorial_{albumId}", and the
 * asset name depends on whether the FTUE segment feature is enabled, which is checked again on
 * each lookup. Page lookups run concurrently, and their results come back in page index order.
 */
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Loading.Interactor
{
    public class AlbumTutorialDynamicAssetsProvider : IAlbumTutorialDynamicAssetsProvider
    {
        private const string AlbumTutorialAssetKeyFormat = "AlbumTutorial_{0}";
        private const string AlbumTutorialPageAssetNameFormat = "AlbumTutorialPage_{0}_{1}";
        private const string AlbumTutorialPageFtueAssetNameFormat = "AlbumTutorialPageFtue_{0}_{1}";
        private const string AlbumTutorialVideoAssetName = "AlbumTutorialVideo";
        private const string AlbumTutorialVideoFtueAssetName = "AlbumTutorialVideoFtue";

        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IFeatureProvider _featureProvider;

        public AlbumTutorialDynamicAssetsProvider(IDynamicAssetsService dynamicAssetsService, IFeatureProvider featureProvider)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _featureProvider = featureProvider;
        }

        /// <summary>
        /// Page indices start at 0. With album 7, iteration 2, three pages and the feature off, the
        /// names are "AlbumTutorialPage_2_0", "AlbumTutorialPage_2_1" and "AlbumTutorialPage_2_2",
        /// all under the key "AlbumTutorial_7".
        /// </summary>
        public async Task<string[]> GetAlbumTutorialPagesUrl(int albumId, int iteration, int pageCount = 3)
        {
            // Task.WhenAll keeps the order of its input tasks and faults if any lookup fails; a
            // pageCount of 0 gives an empty array.
            var assetUrls = await Task.WhenAll(Enumerable.Range(0, pageCount).Select(i => GetPageAssetUrl(albumId, iteration, i)));
            return assetUrls;
        }

        /// <summary>
        /// The video name does not depend on the iteration, only on the album and the feature flag.
        /// </summary>
        public Task<string> GetAlbumTutorialVideoUrl(int albumId)
        {
            var assetName = _featureProvider.IsSegmentIdEnabled(GameFeature.WOS_413_Collectibles_Tutorial_FTUE)
                ? AlbumTutorialVideoFtueAssetName
                : AlbumTutorialVideoAssetName;
            string assetKey = string.Format(AlbumTutorialAssetKeyFormat, albumId);
             return GetAssetUrl(
                assetKey,
                assetName);
        }

        private Task<string> GetPageAssetUrl(int albumId, int iteration, int index)
        {
            string pageAssetNameFormat = _featureProvider.IsSegmentIdEnabled(GameFeature.WOS_413_Collectibles_Tutorial_FTUE)
                    ? AlbumTutorialPageFtueAssetNameFormat
                    : AlbumTutorialPageAssetNameFormat;

            string assetKey = string.Format(AlbumTutorialAssetKeyFormat, albumId);
            string assetName = string.Format(pageAssetNameFormat, iteration, index);

            return GetAssetUrl(
                assetKey,
                assetName
            );
        }

        private Task<string> GetAssetUrl(string assetKey, string assetName)
        {
            return _dynamicAssetsService.GetTextAssetWithCache(assetKey, assetName);
        }
    }
}
