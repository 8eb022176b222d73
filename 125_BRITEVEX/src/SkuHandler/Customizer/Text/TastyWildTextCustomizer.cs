/*
 * Text for SKU "219". Translate is inherited, so either the "StarWildBag" description or a caller
 * text is used as a format string and filled with the Stars value of the tasty wild data.
 */
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Customizer.Text;
using BRITEVEX.SkuHandler.Provider;

namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public class TastyWildTextCustomizer : SkuTextCustomizerBase
    {
        public TastyWildTextCustomizer(SkuTranslator skuTranslator) : base(skuTranslator)
        {
        }

        public override string[] SupportedSkus { get; } =
        {
            "219"
            
        };

        public override string Customize(SkuModel skuModel, string text)
        {
            var baseText = base.Customize(skuModel, text);
            var amount = skuModel.GetData<SkuDataTastyWildModel>().Stars;
            return string.Format(baseText, amount);
        }
    }
}
