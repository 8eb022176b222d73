/*
 * Icon-only customizer: SKU "10002" shows the "HRPower" icon state, with empty text from the base
 * class.
 */
using BRITEVEX.SkuHandler.Customizer;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class HrPowerSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "10002";
        protected override string SkuStateName => "HRPower";
    }
}
