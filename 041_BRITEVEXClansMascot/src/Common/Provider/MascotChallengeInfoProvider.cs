/*
 * Loads the full challenge for a clan's mascot and writes it into challenge storage. The challenge
 * id is read from mascot info storage, so mascot info must already be stored for that clan.
 * Requests go through a single-entry task cache keyed by clan id and challenge id. That cache is
 * reset whenever the caller's token differs from the one held in challenge storage, so calls under
 * one token share a request.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.ClansChallenges.API.Public.Service;
using BRITEVEX.ClansMascot.Common.Storage;
using XLog;

namespace BRITEVEX.ClansMascot.Common.Provider
{
    internal class MascotChallengeInfoProvider : IMascotChallengeInfoProvider
    {
        private readonly IClanChallengesService _service;
        private readonly IMascotChallengeStorageMutable _challengeStorageMutable;
        private readonly IClansMascotStorage _mascotInfoStorage;
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotChallengeInfoProvider");

        public MascotChallengeInfoProvider(IClanChallengesService service,
            IMascotChallengeStorageMutable challengeStorageMutable, IClansMascotStorage mascotInfoStorage)
        {
            _service = service;
            _challengeStorageMutable = challengeStorageMutable;
            _mascotInfoStorage = mascotInfoStorage;
        }

        /// <summary>
        /// One pending or finished challenge request is shared until the cache token changes,
        /// as long as later calls pass the same clanId and challengeId.
        /// </summary>
        private Task<ChallengeFullModel> _cache;
        private string _cacheClanId;
        private string _cacheChallengeId;

        /// <summary>
        /// Returns true only when a non-empty challenge was stored; since the service call takes no
        /// token, a cancelled call still waits for the shared task and the request is not aborted.
        /// </summary>
        public async Task<bool> UpdateMascotChallengeModel(string clanId, string cacheToken, CancellationToken stopToken)
        {
            if (string.IsNullOrEmpty(clanId))
            {
                Log.Error($"Can not update UpdateMascotChallengeInfo, because clanId IsNullOrEmpty");
                return false;
            }

            // A new token drops the cached task first, so the next lookup starts a fresh request;
            // the token itself is kept in challenge storage.
            if (_challengeStorageMutable.CacheToken != cacheToken)
            {
                ClearCache(cacheToken);
            }

            // A null challenge model falls through to the empty-id check below, while a null info
            // model from storage would throw here.
            var challengeId = _mascotInfoStorage.GetClansMascotInfoModel(clanId).MascotChallengeModel?.ChallengeId;

            if (string.IsNullOrEmpty(challengeId))
            {
                Log.Error($"Can not UpdateMascotChallengeInfo, because challengeId IsNullOrEmpty. Check if mascot info already updated");
                return false;
            }
            
            // If the shared task faulted, awaiting it rethrows its exception to this caller.
            var challengeModel = await GetChallengeModelTask(clanId, challengeId);

            if (stopToken.IsCancellationRequested)
            {
                Log.Info($"Can not UpdateMascotChallengeInfo, stopToken.IsCancellationRequested");
                return false;
            }
            
            if (challengeModel == null || challengeModel == ChallengeFullModel.GetEmpty())
            {
                Log.Info($"Can not UpdateMascotChallengeInfo, challenge model is null or empty");
                return false;
            }

             _challengeStorageMutable.UpdateMascotChallengeModel(challengeModel, clanId);
             
             return true;
        }
        
        private Task<ChallengeFullModel> GetChallengeModelTask(string clanId, string challengeId)
        {
            // Reuses a pending or completed task unless it faulted or either id differs; a
            // cancelled task is not faulted, so it passes this check.
            if (_cache != null && !_cache.IsFaulted && _cacheClanId == clanId && _cacheChallengeId == challengeId)
            {
                return _cache;
            }

            // The previous task is replaced, not awaited, and callers already awaiting it keep
            // their own reference.
            var newTask = _service.GetFullChallenge(clanId, challengeId);
            _cache = newTask;
            _cacheClanId = clanId;
            _cacheChallengeId = challengeId;
            return newTask;
        }
        
        private void ClearCache(string cacheToken)
        {
            // Only the task is cleared; the stored ids stay but cannot match while _cache is null.
            _challengeStorageMutable.CacheToken = cacheToken;
            _cache = null;
        }
    }
}
