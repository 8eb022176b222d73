/*
 * Customizer for SKU "200055" that only supplies the "ShinyShow" state name and leaves text
 * handling to SimpleSkuCustomizer.
 */
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.View;

namespace BRITEVEX.SkuHandler.Customizer
{
    public class ElevatorSkuCustomizer : SimpleSkuCustomizer
    {
        public override string SupportedSku => "200055";

        protected override string SkuStateName => "ShinyShow";
    }
}
