/*
 * Customizer for SKU id 968001 that first tries an amount-specific state, for example amount 5
 * gives "SKU_968001_5". If the icon lacks that state, the || falls through to the base
 * "SKU_968001" state.
 */
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoBallsRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        private const string StateTemplateAmount = "SKU_{0}_{1}";

        public override int SkuId => 968001;
        
        public override bool TryCustomize(PachinkoSkuIconView icon, PachinkoRewardModel model, bool withActiveBadge = false)
        {
            var amount = model.GetReward<PachinkoAddBallsRewardModel>().Amount;
            var stateKey = string.Format(StateTemplateAmount, model.SkuId, amount);

            return icon.TrySetState(stateKey) || base.TryCustomize(icon, model);
        }
    }
}
