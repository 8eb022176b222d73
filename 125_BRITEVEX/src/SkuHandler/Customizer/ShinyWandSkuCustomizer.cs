/*
 * Customizer for SKU "200057". It keeps the base "ShinyWand" icon and shows the generic Amount
 * data as text, like the club points and dice roll customizers.
 */
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.Customizer;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class ShinyWandSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "200057";
        protected override string SkuStateName => "ShinyWand";

        public override void CustomizeText(API.Model.SkuModel skuModel, ISkuOwner rewardView)
        {
            rewardView.SetText(skuModel.GetData<SkuDataAmountModel>().Amount.ToString());
        }
    }
}
