/*
 * Text for mini-game SKU "74". Without caller text, only a WildCard mini-game gets the "WildCard"
 * translation, and every other type gets an empty string. A non-empty caller text is returned
 * unchanged, since Customize is not overridden.
 */
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Customizer.Text;
using BRITEVEX.SkuHandler.Provider;

namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public class MiniGameTextCustomizer : SkuTextCustomizerBase
    {

        public MiniGameTextCustomizer(SkuTranslator skuTranslator) : base(skuTranslator)
        {
        }

        public override string[] SupportedSkus { get; } =
        {
            "74"
        };

        protected override string Translate(SkuModel skuModel)
        {
            if (skuModel.GetData<SkuDataMiniGameModel>().Type != MiniGameType.WildCard)
            {
                return string.Empty;
            }
            return Translator.Translate("WildCard");
        }
    }
}
