/*
 * Turns the rules asset into an ordered list of page image URLs and serves each page as a stream.
 * StartDownload fetches the page list, sorts it and queues every image in the web loader.
 * GetImageStream and ImageCount read the stored list, so they return nothing useful until
 * StartDownload has finished.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DynamicConfig;
using Monosyne.Ext;
using SF.Common.Network;
using SF.Common.Utils;
using BRITEVEX.DynamicAssets.API;
using XLog;
using XLog.Extensions;

namespace BRITEVEX.SlotoCards.Rules
{
    public class RulesImageProvider
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("RulesImageProvider");

        private readonly string _rulesAssetsId;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly WebImageLoader _webImageLoader;
        /// <summary>
        /// Saved by StartDownload and reused by every later GetImageStream call.
        /// </summary>
        private CancellationToken _cancellationToken = CancellationToken.None;
        private string[] _urls = Core.Utils.Array<string>.Empty;

        public RulesImageProvider(IDynamicAssetsService dynamicAssetsService, WebImageLoader webImageLoader, IDynamicConfig dynamicConfig)
        {
            _dynamicAssetsService = dynamicAssetsService;
            _webImageLoader = webImageLoader;
            _rulesAssetsId = dynamicConfig.Get<string>("collectibles:collection_one_rules_assets_id");
        }

        public async Task StartDownload(CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;
            var currentDisplay = await _dynamicAssetsService.GetObjectAssetWithCache<Model.RulesModel>(_rulesAssetsId, "rulesPages", _cancellationToken);
            if (currentDisplay == null)
            {
                // On a null result the URL list stays as it was, so on a first call ImageCount
                // stays 0.
                Log.Error("Assets service for RulesAssetsId = " + _rulesAssetsId + " return null.");
                return;
            }

            // Page index 0 is the lowest orderId: orderIds 3, 1, 2 give the URLs of pages 1, 2, 3.
            // Equal orderIds keep their asset order, because OrderBy is stable.
            _urls = currentDisplay.pages.OrderBy(page => page.orderId).Select(page => page.imageUrl).ToArray();

            _urls.Each(url => _webImageLoader.LoadInQueue(url, _cancellationToken));
        }

        public Task<Stream> GetImageStream(int pageIndex)
        {
            if (_urls.IsNullOrEmpty() || pageIndex >= ImageCount)
            {
                return Task.FromResult<Stream>(null);
            }

            return _webImageLoader.Load(_urls[pageIndex], _cancellationToken);
        }

        public int ImageCount => _urls.Length;
    }
}
