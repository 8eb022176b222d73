/*
 * Loads the pages for the rules screen. It fetches a configured, cached asset that describes the
 * pages, sorts them by order id and preloads every image through the web image loader. Only then
 * does it write the URL list into the shared storage that ImageCount and GetImageUrl read, so
 * those members can be used only after InitializeAssets has finished.
 */
using System;
using System.Threading.Tasks;
using DynamicConfig;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoCardsV2.Album.Rules.Model;
using BRITEVEX.SlotoCardsV2.Album.Rules.Storage;
using SF.Common.Network;
using Unit = Monosyne.Unit;
using System.Threading;
using System.Linq;

namespace BRITEVEX.SlotoCardsV2.Album.Rules.Interactor
{
    public class RulesAssets
    {
        public const string RulesPages = "rulesPages";
    }
    
    public class RulesInteractor : IRulesInteractor, IDisposable
    {
        //data
        private readonly string _rulesAssetsId;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IRulesStorageMutator _rulesStorage;
        private readonly WebImageLoader _webImageLoader;
        private readonly CancellationTokenSource _cts;

        public RulesInteractor(IDynamicAssetsService dynamicAssetsService, IDynamicConfig dynamicConfig,
            IRulesStorageMutator rulesStorage, WebImageLoader webImageLoader
        )
        {
            _dynamicAssetsService = dynamicAssetsService;
            // The asset id is read from dynamic config once, at construction.
            _rulesAssetsId = dynamicConfig.Get<string>("collectibles:collection_one_rules_assets_id");
            _rulesStorage = rulesStorage;
            _webImageLoader = webImageLoader;
            _cts = new CancellationTokenSource();
        }
        
        #region Implementation of IDisposable

        public void Dispose()
        {
            _cts.Cancel();
            _cts.Dispose();
        }

        #endregion
        
        public int ImageCount => _rulesStorage.ImageUrls.Length;
        
        public async Task<Unit> InitializeAssets(CancellationToken cancellationToken)
        {
            var pagesAsset = await _dynamicAssetsService.GetObjectAssetWithCache<RulesModel>
                (_rulesAssetsId, RulesAssets.RulesPages, _cts.Token);
            // If the caller cancelled during the fetch, nothing is preloaded and the storage stays
            // unset.
            if (cancellationToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            // Example: pages with orderIds 3, 1 and 2 give URLs in the order 1, 2, 3, so page
            // index 0 is the page with the lowest order id.
            var urls = pagesAsset.pages.OrderBy(page => page.orderId).Select(page => page.imageUrl).ToArray(); 

            var tasks = urls
                .Select(url => _webImageLoader.LoadInQueue(url, cancellationToken))
                .ToArray();

            // All preloads run at the same time; if any one of them faults, the await throws and
            // SetUrls is never reached.
            await Task.WhenAll(tasks);
            
            _rulesStorage.SetUrls(urls);
            return Unit.Nothing;
        }

        public string GetImageUrl(int pageIndex)
        {
            return _rulesStorage.ImageUrls[pageIndex];
        }
    }
}
