/*
 * Text for sloto card SKU "43". With additional card info, the text is formatted with the card
 * Count at {0} and a run of '#' glyphs, one per Rareness, at {1}. Without that info, the plain
 * "SlotoCards" translation is used.
 */
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Provider;

namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public class SlotoCardsTextCustomizer : SkuTextCustomizerBase
    {
        private const char StarGlyphSubstitute = '#';

        public SlotoCardsTextCustomizer(SkuTranslator skuTranslator) : base(skuTranslator)
        {
        }

        public override string[] SupportedSkus { get; } =
        {
            "43"
            
        };

        public override string Customize(SkuModel skuModel, string text)
        {
            var baseText = base.Customize(skuModel, text);
            var slotoCardsInfoModel = skuModel.GetAdditionalData<SkuDataSlotoCardsInfoModel>();
            if (slotoCardsInfoModel != null)
            {
                // Example: Count 2 and Rareness 4 format as 2 and "####". This uses the package
                // Rareness, without the ACE or GOLD override that SlotoCardsSkuCustomizer applies.
                var stars = new string(StarGlyphSubstitute, slotoCardsInfoModel.Rareness);
                return string.Format(baseText, slotoCardsInfoModel.Count, stars);
            }

            // Without card info the format arguments are unavailable, so a text with placeholders
            // is swapped for the plain translation instead of showing raw braces.
            return (baseText.Contains("{")) ? 
                Translator.Translate("SlotoCards") 
                : baseText;

        }
        
        protected override string Translate(SkuModel skuModel)
        {
            return (skuModel.GetAdditionalData<SkuDataSlotoCardsInfoModel>() == null) ? 
                Translator.Translate("SlotoCards") 
                : Translator.Translate("SlotoCards_Min_Amount_Of_Stars");
        }
    }
}
