/*
 * Fetches bundle DTOs from the API, builds them into models and stores each model in an in-memory
 * cache keyed by bundle id. The cached path returns cached models only when the count of matches
 * equals the number of requested ids; otherwise it refetches the full list. The uncached path
 * always goes to the server and refreshes the cache with whatever comes back.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utils;
using SF.Common;
using SF.Common.Utils;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Bundles.API.Model.Dto;
using BRITEVEX.Bundles.API;
using XLog;
using IExecutionStrategies = SF.Common.Utils.IExecutionStrategies;

namespace BRITEVEX.Bundles.Service
{
    public class BundlesService : Bundles.API.IBundlesService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("BundlesService");

        private readonly IExecutionStrategies _executionStrategies;
        private readonly IBundlesApi _api;
        private readonly IBundlesModelBuilder _builder;

        /// <summary>
        /// Only CacheModels writes here, and entries are replaced but never removed, so a bundle
        /// stays cached for the service's lifetime.
        /// </summary>
        private readonly ConcurrentDictionary<string, BundleModel> _cache = new ConcurrentDictionary<string, BundleModel>();

        public BundlesService(IExecutionStrategies executionStrategies, IBundlesApi api, IBundlesModelBuilder builder)
        {
            _executionStrategies = executionStrategies;
            _api = api;
            _builder = builder;
        }

        public Task<BundleModel[]> GetBundlesListWithCache(string[] ids)
        {
            var bundlesListFromCash = TryGetFromCache(ids);
            // ids must not be null. Matches are counted, so duplicate ids force a refetch: ids
            // ["a","a"] with "a" cached give one match against a length of two.
            if (bundlesListFromCash.Length == ids.Length)
            {
                Log.Info("Return bundles from cache");
                return Task.FromResult(bundlesListFromCash);
            }
            
            return GetBundlesList(ids);
        }

        private BundleModel[] TryGetFromCache(string[] ids)
        {
            var bundlesListFromCash = new List<BundleModel>();
            foreach (var cachedValue in _cache.Values)
            {
                if (ids.Contains(cachedValue.Id))
                {
                    bundlesListFromCash.Add(cachedValue);
                }
            }

            // Results follow the cache's enumeration order, not the order of ids.
            return bundlesListFromCash.ToArray();
        }

        public Task<BundleModel[]> GetBundlesList(string[] ids)
        {
            // Fetching, model building and caching run in that order, each step taking the
            // previous step's result.
            var task = Observable.FromAsync(() => GetDataFromServer(ids))
                .Then<BundleDto[], BundleModel[]>(BuildModels);
            
            return task.Then(CacheModels);
        }

        public Task<BundleDto[]> GetDataFromServer(string[] ids)
        {
            Log.Info("Getting AchievementsInfo for Ids = " + string.Join(",", ids));

            // If the fallback Array<BundleDto>.Empty is returned, it is the exact instance
            // BundlesModelBuilder rejects. The list then ends up empty and nothing is cached.
            return Exec.AsyncBlock(() => _api.GetBundlesList(ids))
                .With(func => _executionStrategies.ReturnOnRecoverableException(func, Array<BundleDto>.Empty))
                .Build();
        }
        
        private Task<BundleModel[]> BuildModels(BundleDto[] dtos)
        {
            Log.Info($"Bundles raw data received: {dtos}");
            return _builder.BuildBundlesModelList(dtos);
        }
        
        private BundleModel[] CacheModels(BundleModel[] modelsList)
        {
            Log.Info($"Bundles models list is ready: {modelsList}");
            // A later model with the same id overwrites the earlier cache entry.
            modelsList.Each(bundleModel => _cache[bundleModel.Id] = bundleModel);
            return modelsList;
        }
    }
}
