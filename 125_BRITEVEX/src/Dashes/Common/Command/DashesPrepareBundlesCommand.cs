/*
 * Fetches one bundle by id through the cached bundles service and returns the SKU units of the
 * first bundle in the reply.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.Dashes.Common.Command
{
    public class DashesPrepareBundlesCommand
    {
        private readonly IBundlesService _bundlesService;

        public DashesPrepareBundlesCommand(IBundlesService bundlesService)
        {
            _bundlesService = bundlesService;
        }

        public Task<BundleSkuUnitModel[]> Execute(string bundleId, CancellationToken token)
        {
            return Observable.FromAsync(() => GetBundles(bundleId))
                      .Then(PrepareResult, token);
        }

        private Task<BundleModel[]> GetBundles(string bundleId)
        {
            return _bundlesService.GetBundlesListWithCache(new[] {bundleId});
        }

        private Task<BundleSkuUnitModel[]> PrepareResult(BundleModel[] models)
        {
            // An empty list, a null first entry or a null AllSkuUnits all give an empty array
            // rather than null.
            return Task.FromResult(models.FirstOrDefault()?.AllSkuUnits ?? new BundleSkuUnitModel[0]);
        }
    }
}
