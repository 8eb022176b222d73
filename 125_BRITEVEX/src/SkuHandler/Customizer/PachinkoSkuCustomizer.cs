/*
 * Icon-only customizer: SKU "146" shows the "Ballinko" icon state, with empty text from the base
 * class.
 */
using BRITEVEX.SkuHandler.Customizer;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class PachinkoSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "146";
        protected override string SkuStateName => "Ballinko";
    }
}
