/*
 * Customizer for SKU "0" that writes the reward amount onto the owning view in shorthand form,
 * under the "Coins" state name.
 */
using Monosyne.Ext;
using SF.Common.Utils;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class CoinsSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "0";

        protected override string SkuStateName => "Coins";

        public override void CustomizeText(SkuModel skuModel, ISkuOwner rewardView)
        {
            // Uses the shorthand helper with arguments 3 and 1 in place of the plain ToString that
            // the point-type customizers use.
            rewardView.SetText(skuModel.GetData<SkuDataAmountModel>().Amount.ToShorthandStringWithFractional(3, 1));
        }
    }
}
