/*
 * Icon-only customizer: SKU "200032" shows the "RoarToScore" icon state, with empty text from the
 * base class.
 */
using BRITEVEX.SkuHandler.Customizer;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class SilverLionV2TapGameSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "200032";
        protected override string SkuStateName => "RoarToScore";
    }
}
