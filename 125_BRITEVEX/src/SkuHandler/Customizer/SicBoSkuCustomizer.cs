/*
 * Icon-only customizer: SKU "115" shows the "SicBo" icon state, with empty text from the base
 * class.
 */
using BRITEVEX.SkuHandler.Customizer;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class SicBoSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "115";
        protected override string SkuStateName => "SicBo";
    }
}
