/*
 * Customizer for SKU "67". It keeps the base "DiceRoll" icon and shows the generic Amount data, as
 * a plain ToString, for its text.
 */
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.Customizer;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class SnakesDiceRollSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "67";
        protected override string SkuStateName => "DiceRoll";

        public override void CustomizeText(API.Model.SkuModel skuModel, ISkuOwner rewardView)
        {
            rewardView.SetText(skuModel.GetData<SkuDataAmountModel>().Amount.ToString());
        }
    }
}
