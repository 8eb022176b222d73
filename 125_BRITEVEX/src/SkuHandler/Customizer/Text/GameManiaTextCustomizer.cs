/*
 * Text for SKU "64", which has no entry in Descriptions. Translate therefore always uses the
 * "GameManiaForPeriod" key, and the text is formatted with the game mania duration in hours.
 */
using System;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Provider;

namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public class GameManiaTextCustomizer : SkuTextCustomizerBase
    {
        public GameManiaTextCustomizer(SkuTranslator skuTranslator) : base(skuTranslator)
        {
        }

        public override string[] SupportedSkus { get; } =
        {
            "64"
            
        };

        public override string Customize(SkuModel skuModel, string text)
        {
            var baseText = base.Customize(skuModel, text);
            // Example: DurationSec 7200 gives 2 and 5400 gives 1.5; a non-empty caller text
            // receives the same value at {0}.
            double amount = TimeSpan.FromSeconds(skuModel.GetData<SkuDataGameManiaModel>().DurationSec).TotalHours;
            return string.Format(baseText, amount);
        }
        
        protected override string Translate(SkuModel skuModel)
        {
            return Translator.Translate("GameManiaForPeriod");
        }
    }
}
