/*
 * Base for customizers keyed by a single SKU id. CanCustomize compares against the subclass's
 * SkuId, and TryCustomize sets the active badge when asked, then the state "SKU_{id}". It returns
 * whether the icon accepted that state.
 */
using BRITEVEX.Pachinko.Service.Model;

namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public abstract class PachinkoRewardSimpleCustomizer : IPachinkoRewardCustomizer
    {
        protected const string StateTemplate = "SKU_{0}";

        public abstract int SkuId { get; }

        public bool CanCustomize(int skuId)
        {
            return skuId == SkuId;
        }

        public virtual bool TryCustomize(PachinkoSkuIconView icon, PachinkoRewardModel model, bool withActiveBadge = false)
        {
            // The badge is set before the state, so it stays on the icon even when the state key
            // is missing.
            if (withActiveBadge)
            {
                icon.SetActiveBadge();
            }
            var stateKey = string.Format(StateTemplate, model.SkuId);
            return icon.TrySetState(stateKey);
        }
    }
}
