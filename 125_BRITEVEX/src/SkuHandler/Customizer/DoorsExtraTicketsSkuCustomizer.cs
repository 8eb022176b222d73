/*
 * Customizer for SKU "195" that shows the reward's amount as plain text on the owning view, under
 * the "DoorsTickets" state name.
 */
using Monosyne.Ext;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class DoorsExtraTicketsSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "195";

        protected override string SkuStateName => "DoorsTickets";

        public override void CustomizeText(SkuModel skuModel, ISkuOwner rewardView)
        {
            // The amount is written with its default ToString, with no shorthand formatting.
            rewardView.SetText(skuModel.GetData<SkuDataAmountModel>().Amount.ToString());
        }
    }
}
