/*
 * Looks up a set's image URL or title logo URL as text assets in that set's dynamic asset bundle.
 * Both are stored under the same per-set key and differ only in asset name. A missing or empty
 * value is logged at debug level and returned as string.Empty, which lets AlbumUrlResolver fall
 * back to config templates.
 */
using System.Threading.Tasks;
using SF.Common.Extension;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoCards;
using XLog;
using SF.Common.Logging;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Interactor
{
    public class SetImagesUrlProvider : ISetImagesUrlProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SetImagesUrlProvider");
        private readonly IDynamicAssetsService _assetsService;

        public SetImagesUrlProvider(IDynamicAssetsService assetsService)
        {
            _assetsService = assetsService;
        }

        public async Task<string> ProvideImageUrl(int setId)
        {
            var assetKey = $"collectibles_set_info_{setId}";
            const string assetName = "imageUrl";
            return await ProvideUrl(assetKey, assetName);
        }

        /// <summary>
        /// Returns the ProvideUrl task directly instead of awaiting it, with the same result
        /// ProvideImageUrl's await would give.
        /// </summary>
        public Task<string> ProvideTitleLogoUrl(int setId)
        {
            var assetKey = $"collectibles_set_info_{setId}";
            const string assetName = "titleLogoUrl";
            return ProvideUrl(assetKey, assetName);
        }

        private async Task<string> ProvideUrl(string assetKey, string assetName)
        {
            var url = await _assetsService.GetTextAssetWithCache(assetKey, assetName);
            if (string.IsNullOrEmpty(url))
            {
                Log.Debug(LogCategory.Feature, $"Can not get assets for assetKey = {assetKey}. assetName: {assetName}");
                return string.Empty;
            }

            return url;
        }
    }
}
