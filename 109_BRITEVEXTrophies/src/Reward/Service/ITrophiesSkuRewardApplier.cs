/*
 * Contract for asynchronously applying one trophy reward SKU.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Trophies.Reward.Service
{
    public interface ITrophiesSkuRewardApplier
    {
        Task Apply(TrophiesRewardSku sku);
    }
}
