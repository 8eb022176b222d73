/*
 * Customizer for SKU "91" that shows the reward's amount as plain text on the owning view, under
 * the "HiddenObjectHint" state name.
 */
using Monosyne.Ext;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class HiddenObjectTimeHintsSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "91";

        protected override string SkuStateName => "HiddenObjectHint";

        public override void CustomizeText(SkuModel skuModel, ISkuOwner rewardView)
        {
            // The amount is written with its default ToString, with no shorthand formatting.
            rewardView.SetText(skuModel.GetData<SkuDataAmountModel>().Amount.ToString());
        }
    }
}
