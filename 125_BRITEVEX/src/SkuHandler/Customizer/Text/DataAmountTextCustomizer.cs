/*
 * Text for the count-based SKUs listed in SupportedSkus. The description translation receives the
 * raw amount, and the text, whether supplied or translated, is then formatted with the amount
 * through ToCommaSeparatedString.
 */
using Monosyne.Ext;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Customizer.Text;
using BRITEVEX.SkuHandler.Provider;

namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public class DataAmountTextCustomizer : SkuTextCustomizerBase
    {
        public DataAmountTextCustomizer(SkuTranslator skuTranslator) : base(skuTranslator)
        {
        }

        /// <summary>
        /// Each id here must also have an entry in Descriptions, since Translate uses the indexer
        /// and would throw for a missing key.
        /// </summary>
        public override string[] SupportedSkus { get; } =
        {
            "37", "157", "60", "67", "76", "101", "91", "200013", "200001", "79", "200030", "195", "200057"
        };

        public override string Customize(SkuModel skuModel, string text)
        {
            var baseText = base.Customize(skuModel, text);
            var value = skuModel.GetData<SkuDataAmountModel>().Amount;
            return string.Format(baseText, value.ToCommaSeparatedString());
        }

        protected override string Translate(SkuModel skuModel)
        {
            var amount = skuModel.GetData<SkuDataAmountModel>().Amount;
            return Translator.Translate(Descriptions[skuModel.SkuId], amount);
        }
    }
}
