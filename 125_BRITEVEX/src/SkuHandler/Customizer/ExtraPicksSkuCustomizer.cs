/*
 * Customizer for SKU "76" that shows the reward's integer amount as text on the owning view, under
 * the "BlastExtraPicks" state name.
 */
using Monosyne.Ext;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class ExtraPicksSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "76";

        protected override string SkuStateName => "BlastExtraPicks";

        public override void CustomizeText(SkuModel skuModel, ISkuOwner rewardView)
        {
            // Reads IntAmount where the other amount customizers read Amount.
            rewardView.SetText(skuModel.GetData<SkuDataAmountModel>().IntAmount.ToString());
        }
    }
}
