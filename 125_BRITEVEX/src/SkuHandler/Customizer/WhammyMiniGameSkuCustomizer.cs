/*
 * Icon-only customizer: SKU "200041" shows the "WhammyMinigame" icon state, with empty text from
 * the base class.
 */
using BRITEVEX.SkuHandler.Customizer;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class WhammyMiniGameSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "200041";
        protected override string SkuStateName => "WhammyMinigame";
    }
}
