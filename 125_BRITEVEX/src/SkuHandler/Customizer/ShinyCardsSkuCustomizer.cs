/*
 * Customizer for SKU "200110". It always shows the "ShinyCard" icon and, as text, the card Count
 * from the model's additional card info.
 */
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.Customizer;
using BRITEVEX.SkuHandler.View;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class ShinyCardsSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "200110";
        protected override string SkuStateName => "ShinyCard";

        public override void CustomizeIcon(API.Model.SkuModel skuModel, ISkuIconView skuIconView)
        {
            skuIconView.SetSkuIcon(SkuStateName);
        }

        public override void CustomizeText(API.Model.SkuModel skuModel, ISkuOwner rewardView)
        {
            var sloto = skuModel.GetAdditionalData<SkuDataSlotoCardsInfoModel>();
            // Without additional card info the null-conditional chain yields null, so the text
            // becomes an empty string.
            rewardView.SetText(sloto?.Count.ToString() ?? string.Empty);
        }
    }
}
