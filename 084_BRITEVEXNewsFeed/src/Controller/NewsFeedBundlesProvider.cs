/*
 * Collects the bundle ids named by bundle-type user messages, fetches those bundles from the
 * bundles service, and returns a dictionary keyed by bundle id that holds only bundles with a
 * positive coin amount. GetBundles skips the service call when no message is a bundle and returns
 * an empty dictionary. GetCoinsAmountFromBundle reads the amount from the sku unit whose SkuId is
 * "0", and the bundle item builder reuses it. BundlesFilter logs each bundle that fails the check
 * and drops it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;

namespace BRITEVEX.NewsFeed.Controller
{
    public class NewsFeedBundlesProvider
    {
        private readonly IBundlesService _bundlesService;
        
        public NewsFeedBundlesProvider(IBundlesService bundlesService)
        {
            _bundlesService = bundlesService;
        }

        public async Task<Dictionary<string, BundleModel>> GetBundles(UserMessageModel[] messages)
        {
            var bundleIds = messages.Where(m => m.ContentType == MessageContentType.Bundle).Select(m => m.Data.BundleId).ToArray();
            if (bundleIds.Length == 0)
            {
                return new Dictionary<string, BundleModel>();
            }
            
            var bundles = await _bundlesService.GetBundlesList(bundleIds);
            // ToDictionary throws if the service returns two bundles with the same Id.
            return BundlesFilter(bundles).ToDictionary(b => b.Id, b => b);
        }
        
        public static double GetCoinsAmountFromBundle(BundleModel bundle)
        {
            var coinsSku = bundle.AllSkuUnits.FirstOrDefault(su => ((SkuModel)su).SkuId == "0");
            // A missing "0" unit, or data that is not an amount model, yields double.Epsilon,
            // which the filter's check treats the same as an amount of 0.
            return (((SkuModel)coinsSku)?.Data as SkuDataAmountModel)?.Amount ?? double.Epsilon;
        }
        
        private static IEnumerable<BundleModel> BundlesFilter(BundleModel[] bundles)
        {
            foreach (var bundle in bundles)
            {
                if (GetCoinsAmountFromBundle(bundle) <= double.Epsilon)
                {
                    Log.Error($"CoinsAmount is 0 for bundleId: {bundle.Id}");
                    continue;
                }
                
                yield return bundle;
            }
        }
        
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(NewsFeedBundlesProvider));
    }
}
