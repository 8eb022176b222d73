/*
 * Looks up the reward collector registered for a reward type string.
 */
namespace BRITEVEX.LevelMap.FeaturesManagement.Contract
{
    public interface ILevelMapRewardCollectorProvider
    {
        ILevelMapRewardCollector TryGetCollector(string rewardType);
    }
}
