/*
 * Fetches text assets whose content is returned as a URL string for the album restart, conversion,
 * how-to and cover screens, all through the dynamic assets service's cached lookup. The first four
 * methods share one asset id built from the album id and differ only in asset name. For album 7
 * they all read id "RestartAlbum_7", with names such as "RestartTitleContentAssetName". The cover
 * method uses a different id and puts the iteration in the name.
 */
using System.Threading.Tasks;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.AlbumRecompletion.Common.AssetsProvider
{
    internal class DynamicAssetsProvider : IDynamicAssetsProvider
    {
        private const string RestartAlbumAssetsId = "RestartAlbum_{0}";
        private const string RestartTitleContentAssetName = "RestartTitleContentAssetName";
        private const string RestartSubtitleContentAssetName = "RestartSubtitleContentAssetName";
        private const string ConvertDuplicatesContentAssetName = "ConvertDuplicatesContentAssetName";
        private const string HowToScreenAssetName = "ConvertDuplicatesHowToScreen";
        private const string SlotoCardsAlbumCoverAssetId = "SlotoCardsAlbumCover_{0}";
        private const string AlbumCoverAssetNameFormat = "AlbumCover_{0}";

        private readonly IDynamicAssetsService _dynamicAssetsService;

        public DynamicAssetsProvider(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }

        public Task<string> GetRestartPopupTitleContentUrl(int albumId)
        {
            var assetId = string.Format(RestartAlbumAssetsId, albumId);

            return GetAssetUrl(assetId, RestartTitleContentAssetName);
        }

        public Task<string> GetRestartPopupSubtitleContentUrl(int albumId)
        {
            var assetId = string.Format(RestartAlbumAssetsId, albumId);

            return GetAssetUrl(assetId, RestartSubtitleContentAssetName);
        }

        public Task<string> GeConversionPopupContentUrl(int albumId)
        {
            var assetId = string.Format(RestartAlbumAssetsId, albumId);

            return GetAssetUrl(assetId, ConvertDuplicatesContentAssetName);
        }

        public Task<string> GetHowToScreenUrl(int albumId)
        {
            var assetId = string.Format(RestartAlbumAssetsId, albumId);

            return GetAssetUrl(assetId, HowToScreenAssetName);
        }

        /// <summary>
        /// For album 7 and iteration 2, the lookup reads asset "AlbumCover_2" under id
        /// "SlotoCardsAlbumCover_7", so each iteration selects a separate asset name.
        /// </summary>
        public Task<string> GetAlbumCoverUrl(int albumId, int iteration)
        {
            var assetId = string.Format(SlotoCardsAlbumCoverAssetId, albumId);
            var asset = string.Format(AlbumCoverAssetNameFormat, iteration);

            return GetAssetUrl(assetId, asset);
        }

        /// <summary>
        /// Every lookup goes through this one point, so caching and failure behaviour are whatever
        /// GetTextAssetWithCache provides.
        /// </summary>
        private Task<string> GetAssetUrl(string assetId, string assetName)
        {
            return _dynamicAssetsService.GetTextAssetWithCache(assetId, assetName);
        }
    }
}
