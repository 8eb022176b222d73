namespace BRITEVEX.LevelMap.FeaturesManagement.Contract
{
    /// <summary>
    /// TryGetCollector suggests callers must handle a missing collector for a reward type.
    /// </summary>
    public interface ILevelMapRewardCollectorProvider
    {
        ILevelMapRewardCollector TryGetCollector(string rewardType);
    }
}
