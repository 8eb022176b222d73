// Stand-in for the framework's reward filters contract (BRITEVEX.Contracts.Rewards.IRewardFiltersExecutor): which of
// the given SKU ids the player may be granted.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BRITEVEX.Contracts.Rewards
{
    public interface IRewardFiltersExecutor
    {
        Task<string[]> GetAllowedSkuIds(IEnumerable<string> skuIds);
    }
}
