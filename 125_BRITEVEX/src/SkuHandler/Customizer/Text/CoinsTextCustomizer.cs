/*
 * Coin SKU "0" text. The "NumCoins" translation receives the raw amount, and the resulting text is
 * then formatted with the amount in the shorthand form produced by
 * ToShorthandStringWithFractional(3, 1).
 */
using SF.Common.Utils;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Provider;

namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public class CoinsTextCustomizer : SkuTextCustomizerBase
    {
        public CoinsTextCustomizer(SkuTranslator skuTranslator) : base(skuTranslator)
        {
        }

        public override string[] SupportedSkus { get; } =
        {
            "0"
            
        };

        public override string Customize(SkuModel skuModel, string text)
        {
            var baseText = base.Customize(skuModel, text);
            var value = skuModel.GetData<SkuDataAmountModel>().Amount;
            return string.Format(baseText, value.ToShorthandStringWithFractional(3, 1));
        }

        protected override string Translate(SkuModel skuModel)
        {
            var amount = skuModel.GetData<SkuDataAmountModel>().Amount;
            // The indexer throws for a SKU absent from Descriptions; "0", the only supported SKU,
            // has an entry.
            return Translator.Translate(Descriptions[skuModel.SkuId], amount);
        }
    }
}
