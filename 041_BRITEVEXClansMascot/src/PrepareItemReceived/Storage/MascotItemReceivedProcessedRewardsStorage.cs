/*
 * Remembers in memory the reward ids marked as processed, so a lookup tells whether a reward was
 * already handled during this object's lifetime. Repeated marks add the same id again, and nothing
 * is ever removed.
 */
using System.Collections.Generic;
using XLog;

// ReSharper disable once CheckNamespace

namespace BRITEVEX.ClansMascot.PrepareItemReceived.Storage
{
    public class MascotItemReceivedProcessedRewardsStorage : IMascotItemReceivedProcessedRewardsStorage
    {
        private readonly List<string> _processedRewardIds = new List<string>();
        private static readonly Logger Log = LogManager.Default.GetLogger("MascotItemReceivedProcessedRewardsStorage");

        /// <inheritdoc />
        public bool IsAlreadyProcessed(string rewardId)
        {
            return _processedRewardIds.Contains(rewardId);
        }

        /// <inheritdoc />
        public void MarkAsProcessed(string rewardId)
        {
            Log.Info($"Reward marked as processed in current session. rewardId={rewardId}");
            _processedRewardIds.Add(rewardId);
        }
    }
}
