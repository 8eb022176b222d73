/*
 * Text for shiny card SKU "200110". The card count is passed both to the "NumShinyCards"
 * translation and to string.Format on the resulting text.
 */
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Customizer.Text;
using BRITEVEX.SkuHandler.Provider;

namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public class ShinyCardsTextCustomizer: SkuTextCustomizerBase
    {
        public ShinyCardsTextCustomizer(SkuTranslator skuTranslator) : base(skuTranslator)
        {
        }

        public override string[] SupportedSkus { get; } =
        {
            "200110"
        };

        public override string Customize(SkuModel skuModel, string text)
        {
            var baseText = base.Customize(skuModel, text);
            var amount = GetAmount(skuModel);
            return string.Format(baseText, amount);
        }

        protected override string Translate(SkuModel skuModel)
        {
            var amount = GetAmount(skuModel);
            return Translator.Translate(Descriptions[skuModel.SkuId], amount);
        }

        /// <summary>
        /// Returns the Count from the additional card info, or 1 when that info is missing, so a
        /// single card is assumed in both places the value is used.
        /// </summary>
        private int GetAmount(SkuModel skuModel)
        {
            return skuModel.GetAdditionalData<SkuDataSlotoCardsInfoModel>()?.Count ?? 1;
        }
    }
}
