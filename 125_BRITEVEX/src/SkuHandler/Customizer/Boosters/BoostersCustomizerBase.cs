/*
 * Shared text behaviour for timed booster SKUs. The three concrete customizers only fix the SKU id
 * and icon state, and each of them shows the booster's duration in hours inside the translated
 * "text_HR" string. Icon handling comes unchanged from SimpleSkuCustomizer.
 */
using System;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.Model.Data;
using BRITEVEX.SkuHandler.API.View;
using BRITEVEX.SkuHandler.Customizer;
using BRITEVEX.SkuHandler.Provider;

namespace BRITEVEX.SkuHandler.Customizer.Boosters
{
    public abstract class BoostersCustomizerBase : SimpleSkuCustomizer
    {
        private readonly SkuTranslator _translator;


        protected BoostersCustomizerBase(SkuTranslator translator)
        {
            _translator = translator;
        }
        
        public override void CustomizeText(SkuModel skuModel, ISkuOwner rewardView)
        {
            // string.Format fills the translation's {0} with the hour count; for example,
            // DurationSec 5400 gives 1.5 and 86400 gives 24.
            var text = _translator.Translate("text_HR");
            // TotalHours is fractional, so a duration that is not a whole number of hours shows
            // decimals, formatted by the current culture.
            double time = TimeSpan.FromSeconds(skuModel.GetData<SkuDataDurationModel>().DurationSec).TotalHours;
            rewardView.SetText(string.Format(text, time));
        }
    }
    
    public class LevelBoomSkuCustomizer : BoostersCustomizerBase
    {
        public override string SupportedSku => "27";
        protected override string SkuStateName => "LevelBoom";
        public LevelBoomSkuCustomizer(SkuTranslator translator) : base(translator)
        {
        }
    }
    
    public class MegaBonanzaSkuCustomizer : BoostersCustomizerBase
    {
        public override string SupportedSku => "26";
        protected override string SkuStateName => "MegaBonanza";

        public MegaBonanzaSkuCustomizer(SkuTranslator translator) : base(translator)
        {
        }
    }
    
    public class StarDiceSkuCustomizer : BoostersCustomizerBase
    {
        public override string SupportedSku => "35";
        protected override string SkuStateName => "StarDice";
        public StarDiceSkuCustomizer(SkuTranslator translator) : base(translator)
        {
        }
    }
}
