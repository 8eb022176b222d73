/*
 * Tracks two things for tournament win popups. The first is which caller currently owns the popup,
 * shown by a cancellation token source. The second is which reward ids have been collected, held
 * in memory for this instance's lifetime. Ownership changes are serialized by a lock. A normal
 * request fails while the current source is uncancelled, and a forced one cancels that source
 * before issuing a new one. Cancelling the returned source is what lets the next
 * TryTakeWinPopupOwnership succeed.
 */
using System.Collections.Generic;
using System.Threading;
using XLog;

namespace BRITEVEX.ClansTournaments.Common.Service
{
    public class ClansTournamentsCollectedRewardsStatusService : IClansTournamentsCollectedRewardsStatusService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClansTournamentsCollectedRewardsStatusService");

        /// <summary>
        /// This is a list, so lookups scan linearly. MarkRewardAsCollected keeps the ids unique.
        /// </summary>
        private readonly List<string> _collectedRewards = new List<string>();
        private CancellationTokenSource _cancellationTokenSource;
        private readonly object _lockObject = new object();
        
        /// <summary>
        /// Succeeds when no source exists yet or the current one has been cancelled. On failure the
        /// out value is null and the current owner keeps its source.
        /// </summary>
        public bool TryTakeWinPopupOwnership(out CancellationTokenSource tokenSource)
        {
            lock (_lockObject)
            {
                if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
                {
                    tokenSource = null;
                    return false;
                }

                _cancellationTokenSource = new CancellationTokenSource();
                tokenSource = _cancellationTokenSource;
                return true;
            }
        }

        /// <summary>
        /// This always succeeds. The previous owner observes cancellation on its token, and the
        /// caller gets a fresh source.
        /// </summary>
        public CancellationTokenSource ForceTakeWinPopupOwnership()
        {
            lock (_lockObject)
            {
                if (_cancellationTokenSource != null && !_cancellationTokenSource.IsCancellationRequested)
                {
                    Log.Warn("Force taking Win Popup ownership from another owner");
                    _cancellationTokenSource.Cancel();
                }
                _cancellationTokenSource = new CancellationTokenSource();
                return _cancellationTokenSource;
            }
        }
        
        public bool IsRewardAlreadyCollected(string rewardId)
        {
            return _collectedRewards.Contains(rewardId);
        }
        
        /// <summary>
        /// Duplicate ids are logged and ignored, so each id appears at most once.
        /// </summary>
        public void MarkRewardAsCollected(string rewardId)
        {
            if (IsRewardAlreadyCollected(rewardId))
            {
                Log.Warn($"Reward already in collected list. Id={rewardId}");
                return;
            }
            Log.Info($"Adding reward to collected list id={rewardId} as collected.");
            _collectedRewards.Add(rewardId);
        }
    }
}
