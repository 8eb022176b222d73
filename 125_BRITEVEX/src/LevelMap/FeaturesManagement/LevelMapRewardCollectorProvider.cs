/*
 * Resolves a collector by scanning the injected collectors in order and returning the first one
 * whose RewardType equals the requested type. An unmatched type throws NotSupportedException; it
 * never returns null.
 */
using System;
using BRITEVEX.LevelMap.FeaturesManagement.Contract;

namespace BRITEVEX.LevelMap.FeaturesManagement
{
    public class LevelMapRewardCollectorProvider : ILevelMapRewardCollectorProvider
    {
        private readonly ILevelMapRewardCollector[] _collectorsList;

        public LevelMapRewardCollectorProvider(ILevelMapRewardCollector[] collectorsList)
        {
            _collectorsList = collectorsList;
        }

        public ILevelMapRewardCollector TryGetCollector(string rewardType)
        {
            foreach (var collector in _collectorsList)
            {
                // This is ordinal, case-sensitive string equality. If two collectors share a type,
                // the earlier one in the array wins.
                if (collector.RewardType == rewardType)
                {
                    return collector;
                }
            }
            
            throw new NotSupportedException($"There isn't any activator for reward type \"{rewardType}\".");
        }
    }
}
