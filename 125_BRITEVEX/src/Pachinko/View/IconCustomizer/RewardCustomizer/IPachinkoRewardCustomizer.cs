/*
 * CanCustomize checks a sku id, and TryCustomize reports success as a bool. withActiveBadge
 * defaults to false.
 */
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public interface IPachinkoRewardCustomizer
    {
        bool CanCustomize(int skuId);

        bool TryCustomize(PachinkoSkuIconView icon, PachinkoRewardModel model, bool withActiveBadge = false);
    }
}
