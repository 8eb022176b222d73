/*
 * Customizer for SKU id 37 that sets the base "SKU_37" state. Only when the icon accepts that
 * state does it write the gems amount as text, formatted with comma separators and fractional
 * digits. A failed state leaves the text untouched and returns false.
 */
using Monosyne.Ext;
using BRITEVEX.Pachinko.Service.Model;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.View.IconCustomizer.RewardCustomizer
{
    public class PachinkoGemsRewardCustomizer : PachinkoRewardSimpleCustomizer
    {
        public override int SkuId => 37;
        
        public override bool TryCustomize(PachinkoSkuIconView icon, PachinkoRewardModel model, bool withActiveBadge = false)
        {
            var result = base.TryCustomize(icon, model);
            if (result)
            {
                var amount = model.GetReward<PachinkoGemsRewardModel>().Amount;
                icon.SetGemsText(amount.ToCommaSeparatedStringWithFractional());
            }

            return result;
        }
    }
}
