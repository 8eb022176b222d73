/*
 * Customizer for SKU "64" that shows a duration in hours by inserting it into the translated
 * "text_HR" string; the translator is supplied through the constructor.
 */
using System;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.Provider;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class GameManiaSkuCustomizer : SimpleSkuCustomizer
    {
        private readonly SkuTranslator _translator;

        public GameManiaSkuCustomizer(SkuTranslator translator)
        {
            _translator = translator;
        }

        public override string SupportedSku => "64";

        protected override string SkuStateName => "Gamemania";

        public override void CustomizeText(SkuModel skuModel, ISkuOwner rewardView)
        {
            var translation = _translator.Translate("text_HR");
            // Seconds become fractional hours, so 5400 seconds gives 1.5; the cast requires the
            // GameMania data to be a SkuDataDurationModel.
            var duration = TimeSpan.FromSeconds(((SkuDataDurationModel)skuModel.GetData<SkuDataGameManiaModel>()).DurationSec).TotalHours;

            // The hours value fills placeholder {0}, and a translation without a placeholder
            // leaves the number out.
            rewardView.SetText(string.Format(translation, duration));
        }
    }
}
