/*
 * Fetches the extra data the state builder needs: bundle models for reward bundle ids, and card
 * package info for card units inside those bundles. Both methods skip the remote call and return
 * an empty result when there is nothing to fetch.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SlotoCards.API.Model;
using BRITEVEX.SlotoCards.API.Service;

namespace BRITEVEX.DashPoints.API.Service.Provider {
    public class DashPointsAdditionalInfoProvider : IDashPointsAdditionalInfoProvider {
        private readonly IBundlesService _bundlesService;
        private readonly ICollectiblesService _collectiblesService;

        public DashPointsAdditionalInfoProvider(IBundlesService bundlesService, ICollectiblesService collectiblesService) {
            _bundlesService = bundlesService;
            _collectiblesService = collectiblesService;
        }

        public Task<AllPackagesInfoModel> GetCardsInfo(BundleModel[] bundlesModel) {
            // Collects every filtered sku unit whose SkuId is "43" across all bundles and reads
            // PackageId from its data, cast to SkuDataSlotoCardModel.
            string[] packagesToFetch = bundlesModel
               .SelectMany(bundle => bundle.FilteredSkuUnits.Where(unit => unit.SkuId == "43"))
               .Select(skuUnitModel => ((SkuDataSlotoCardModel)skuUnitModel.Data).PackageId).ToArray();
            if (packagesToFetch.Length == 0) {
                return Task.FromResult(AllPackagesInfoModel.Empty);
            }

            return _collectiblesService.GetPackagesInfo(packagesToFetch);
        }

        public Task<BundleModel[]> GetBundleInfo(string[] bundleIds) {
            // Duplicate ids are dropped before the request; for example, [a, a, b] becomes [a, b].
            var bundleIdsToFetch = bundleIds.Distinct().ToArray();
            if (bundleIdsToFetch.Length == 0) {
                return Task.FromResult(Array<BundleModel>.Empty);
            }

            return _bundlesService.GetBundlesListWithCache(bundleIdsToFetch);
        }
    }
}
