/*
 * Customizer for SKU "60". It keeps the base "SlotoClub" icon and shows the generic Amount data,
 * as a plain ToString, for its text.
 */
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.Customizer;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class SlotoClubPointsSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "60";
        protected override string SkuStateName => "SlotoClub";

        public override void CustomizeText(API.Model.SkuModel skuModel, ISkuOwner rewardView)
        {
            rewardView.SetText(skuModel.GetData<SkuDataAmountModel>().Amount.ToString());
        }
    }
}
