/*
 * Text for the timed booster SKUs "26", "27" and "35". The base text, either the caller's text or
 * the booster's full-name translation, is used as a format string and filled with the duration in
 * hours.
 */
using System;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.Provider;


namespace BRITEVEX.SkuHandler.Customizer.Text
{
    public class BoosterTextCustomizer : SkuTextCustomizerBase
    {
        public BoosterTextCustomizer(SkuTranslator skuTranslator) : base(skuTranslator)
        {
        }

        public override string[] SupportedSkus { get; } =
        {
            "26", "27", "35"
        };

        public override string Customize(SkuModel skuModel, string text)
        {
            var baseText = base.Customize(skuModel, text);
            double amount = TimeSpan.FromSeconds(skuModel.GetData<SkuDataDurationModel>().DurationSec).TotalHours;
            return string.Format(baseText, amount);
        }
    }
}
