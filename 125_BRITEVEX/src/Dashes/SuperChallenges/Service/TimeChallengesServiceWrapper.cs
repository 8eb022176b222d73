/*
 * Wraps a time challenge service with a per-feature cache of models whose status is ACTIVE or
 * COMPLETED. Get answers from the cache when it can and otherwise fetches from the inner service.
 * Get and Start both pass each result through TrySaveCache, which stores qualifying models and
 * removes the entry for any other status, so an entry is dropped once the inner service reports a
 * different state.
 */
using System.Collections.Concurrent;
using System.Linq;
using Nito.AsyncEx;
using SF.Common.Logging;
using SF.Common.Semaphore;
using BRITEVEX.TimeChallenges.API.Model;
using BRITEVEX.TimeChallenges.API.Service;
using System.Threading.Tasks;
using System.Threading;
using XLog;

namespace BRITEVEX.Dashes.SuperChallenges.Service
{
    public class TimeChallengesServiceWrapper : ITimeChallengesServiceWrapper, ITimeChallengesService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("TimeChallengesServiceWrapper");

        private readonly ITimeChallengesService _timeChallengesService;
        /// <summary>
        /// Created with one permit in the constructor. Get runs its cache check and any fetch
        /// through it, while Start and the cache accessors do not.
        /// </summary>
        private readonly AsyncSemaphore _semaphore;
        private readonly ConcurrentDictionary<string, TimeChallengeInfoModel> _cache = new ConcurrentDictionary<string, TimeChallengeInfoModel>();
        
        private readonly TimeChallengeStatus[] _activeStatuses = {TimeChallengeStatus.ACTIVE, TimeChallengeStatus.COMPLETED};

        public TimeChallengesServiceWrapper(ITimeChallengesService timeChallengesService)
        {
            _timeChallengesService = timeChallengesService;
            _semaphore = new AsyncSemaphore(1);
        }

        public Task<TimeChallengeInfoModel> Get(string feature)
        {
            return _semaphore.ExecuteConcurrently(() => CheckCacheAndGet(feature), CancellationToken.None);
        }

        private Task<TimeChallengeInfoModel> CheckCacheAndGet(string feature)
        {
            // A cache hit returns a completed task without calling the inner service.
            return _cache.TryGetValue(feature, out var cached) ? Task.FromResult(cached) : GetInternal(feature);
        }

        private async Task<TimeChallengeInfoModel> GetInternal(string feature)
        {
            var model = await _timeChallengesService.Get(feature);
            return TrySaveCache(model);
        }

        public void CleanCache(string feature)
        {    
            Log.Info(LogCategory.Feature, $"CleanCache");
            _cache.TryRemove(feature, out _);
        }

        public bool TryGetFromCache(string feature, out TimeChallengeInfoModel model)
        {
            return _cache.TryGetValue(feature, out model);
        }

        public async Task<TimeChallengeInfoModel> Start(TimeChallengeInfoModel model)
        {
            var startModel = await _timeChallengesService.Start(model);
            return TrySaveCache(startModel);
        }

        private TimeChallengeInfoModel TrySaveCache(TimeChallengeInfoModel model)
        {
            // The key is the model's own Feature, not the string a caller passed to Get. For
            // example, a fetched model with any status other than ACTIVE or COMPLETED removes its
            // feature's entry, so the next Get fetches again.
            if (_activeStatuses.Contains(model.Status))
            {
                Log.Info(LogCategory.Feature, $"Saving Cache for UniqueId = {model.UniqueId}");
                _cache[model.Feature] = model;
                return model;

            }

            CleanCache(model.Feature);
            return model;
        }
    }
}
