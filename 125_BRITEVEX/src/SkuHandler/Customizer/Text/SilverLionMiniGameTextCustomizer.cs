/*
 * Text for hero mini-game SKU "200002". HeroId 2 translates "WolfHero", 1 translates
 * "SilverLionHero", and any other id gives an empty string. These are the same two ids that
 * SilverLionMiniGameSkuCustomizer maps to icon states, and a non-empty caller text bypasses
 * Translate.
 */
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Customizer.Text;
using BRITEVEX.SkuHandler.Provider;


namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public class SilverLionMiniGameTextCustomizer : SkuTextCustomizerBase
    {
        public SilverLionMiniGameTextCustomizer(SkuTranslator skuTranslator) : base(skuTranslator)
        {
        }

        public override string[] SupportedSkus { get; } =
        {
            "200002"
        };

        protected override string Translate(SkuModel skuModel)
        {
            var heroModel = skuModel.GetData<SkuDataHeroMiniGameModel>();
            if (heroModel.HeroId == 2)
                return Translator.Translate("WolfHero");
            
            if (heroModel.HeroId == 1)
                return Translator.Translate("SilverLionHero");

            return string.Empty;
        }
    }
}
