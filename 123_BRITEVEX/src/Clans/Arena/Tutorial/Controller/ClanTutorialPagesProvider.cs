/*
 * Loads the clan tutorial content from the dynamic assets service: the "tutorialBackground" media
 * asset and the "tutorialPages" object asset listing page image URLs. StartDownload runs both
 * loads concurrently; the page list is sorted by orderId, cut to at most MaxSupportCountOfPages,
 * stored and queued on the web image loader. Until that load finishes, or when it fails,
 * PagesCount is 0 and page requests resolve to null. Page streams are then served by index from
 * the loader, and the background is requested again from the assets service.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Linq.Extras;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Clans.Arena.Config;
using BRITEVEX.Clans.Arena.Tutorial.Model;
using SF.Common.Utils;
using SF.Common.Network;
using XLog;

namespace BRITEVEX.Clans.Arena.Tutorial.Controller
{
    public class ClanTutorialPagesProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanTutorialPagesProvider");

        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly WebImageLoader _webImageLoader;
        private readonly string _assetsId;

        public const int FirstPageIndex = 0;
        /// <summary>
        /// Page lists longer than this are truncated, not rejected.
        /// </summary>
        public const int MaxSupportCountOfPages = 8;

        /// <summary>
        /// Starts as an empty array so PagesCount is 0 instead of throwing before the page list
        /// loads.
        /// </summary>
        private string[] _urls = new string[0];

        public ClanTutorialPagesProvider(IDynamicAssetsService dynamicAssetsService, WebImageLoader webImageLoader,
            IClanConfig clanConfig)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _webImageLoader = webImageLoader;
            _assetsId = clanConfig.ClansAssetsId;
        }

        public Task StartDownload()
        {
            var loadBackgroundImageTask = StartLoadBackgroundImage();
            var loadPageImagesTask = StartLoadPageImages();
            return Task.WhenAll(loadBackgroundImageTask, loadPageImagesTask);
        }

        /// <summary>
        /// The stream is only checked and logged here; GetBackgroundImageStream requests the same
        /// asset again when the popup is built.
        /// </summary>
        private async Task StartLoadBackgroundImage()
        {
            var backgroundStream =
                await
                    _dynamicAssetsService.GetMediaAssetWithCache(_assetsId, "tutorialBackground");
            if (backgroundStream.IsNull())
            {
                Log.Error(
                    $"Assets service for ClanAssetsId = {_assetsId} and name = tutorialBackground return null.");
            }
        }

        private async Task StartLoadPageImages()
        {
            var model =
                await
                    _dynamicAssetsService
                        .GetObjectAssetWithCache<ClanTutorialModel>(_assetsId,
                            "tutorialPages");
            if (model.IsNull())
            {
                Log.Error(
                    $"Assets service for ClanAssetsId = {_assetsId} and name = tutorialPages  return null.");
                return;
            }
            // Pages are ordered by orderId, e.g. orderIds 3, 1, 2 give the URLs of pages 1, 2, 3
            // in that order.
            var urls = model.pages.OrderBy(page => page.orderId).Select(page => page.imageUrl).ToArray();
            if (urls.Length > MaxSupportCountOfPages)
            {
                Log.Error(
                    $"{nameof(ClanTutorialPagesProvider)} doesn't support pages count more than {MaxSupportCountOfPages}.");
                // For example, 10 pages keep the first 8 by orderId and drop the last 2.
                _urls = new string[MaxSupportCountOfPages];
                _urls.Each((value, index) => _urls[index] = urls[index]);
            }
            else
            {
                _urls = urls;
            }
            // Every kept URL is queued for loading up front so later page requests can be served
            // sooner.
            _urls.Each(url => _webImageLoader.LoadInQueue(url));
        }

        public int PagesCount => _urls.Length;

        public Task<Stream> GetPagesImageStream(int pageIndex)
        {
            // With 8 pages, indexes 0 to 7 are valid; 8 or -1 give a completed task with a null
            // stream.
            if (_urls.IsNullOrEmpty() || pageIndex >= PagesCount || pageIndex < 0)
                return Task.FromResult<Stream>(null);
            return _webImageLoader.Load(_urls[pageIndex]);
        }

        public Task<Stream> GetBackgroundImageStream()
        {
            return
                _dynamicAssetsService.GetMediaAssetWithCache(_assetsId, "tutorialBackground");
        }
    }
}
