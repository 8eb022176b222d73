/*
 * Customizer for SKU "200030" that writes the reward amount onto the owning view in shorthand
 * form, under the "SafeIcon" state name.
 */
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class DashBankSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "200030";

        protected override string SkuStateName => "SafeIcon";

        public override void CustomizeText(SkuModel skuModel, ISkuOwner rewardView)
        {
            // Formats the amount the same way as the coins customizer, with the shorthand helper
            // and arguments 3 and 1.
            rewardView.SetText(skuModel.GetData<SkuDataAmountModel>().Amount.ToShorthandStringWithFractional(3, 1));
        }
    }
}
