/*
 * Caches bundle models by id in front of IBundlesService. GetBundlesList answers known ids from a
 * dictionary, asks the service only for the rest, then stores what the service returned. The
 * dictionary lives as long as the instance, and entries are never replaced or removed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API;
using BRITEVEX.Bundles.API.Model;

namespace BRITEVEX.Trophies.Common.Cache
{
    public class TrophiesBundleServiceCache : ITrophiesBundleServiceCache
    {
        private readonly IBundlesService _bundlesService;
        private readonly Dictionary<string, BundleModel> _knownBundles = new Dictionary<string, BundleModel>();

        public TrophiesBundleServiceCache(IBundlesService bundlesService) 
        {
            _bundlesService = bundlesService;
        }

        public async Task<BundleModel[]> GetBundlesList(string[] bundleIds)
        {
            var checkedIds = new List<string>();
            var result = new List<BundleModel>();

            // Cached bundles are added first and fetched ones after, so the result order can
            // differ from bundleIds. For example, with ids [b, a] and only a cached, the result is
            // [a, b]. An uncached id listed twice is sent to the service twice.
            foreach (var id in bundleIds)
            {
                if (_knownBundles.ContainsKey(id))
                    result.Add(_knownBundles[id]);
                else
                    checkedIds.Add(id);
            }

            // When every id is cached, or bundleIds is empty, no service call is made.
            if (!checkedIds.Any())
                return result.ToArray();

            var service = await _bundlesService.GetBundlesList(checkedIds.ToArray());
            UpdateCache(service);
            result.AddRange(service);
            return result.ToArray();
        }

        /// <summary>
        /// Same path as GetBundlesList, so both interface members behave identically.
        /// </summary>
        public Task<BundleModel[]> GetBundlesListWithCache(string[] ids) => GetBundlesList(ids);

        private void UpdateCache(BundleModel[] bundles)
        {
            foreach (var bundleModel in bundles)
            {
                // The ContainsKey check keeps the first model seen for an id, so Add never throws
                // on a repeated id in the service response.
                if (!_knownBundles.ContainsKey(bundleModel.Id))
                    _knownBundles.Add(bundleModel.Id, bundleModel);
            }
        }
    }
}
